/*
 * A button that shows or hides the on-screen keyboard with a beep, but only while the door is
 * still closed.
 */
using UnityEngine;

public class Door083KeyboardButton : tk2dUIBaseItemControl {

	public KeyboardController keyboardController;
	private GameManager gameManager;
	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable()
	{
		// The handler is attached on enable and removed on disable, so enabling the button again
		// never adds a second handler.
		if (uiItem)
		{
			uiItem.OnClick += Clicked;
		}
	}

	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnClick -= Clicked;
		}
	}

	public void Clicked()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
			keyboardController.ToggleKeyboard();
		}
	}
}
