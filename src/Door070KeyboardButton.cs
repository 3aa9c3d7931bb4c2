/*
 * Toggles the keyboard with a beep on each click while the door is closed; OnClick is attached in
 * OnEnable and removed in OnDisable, so a disabled button ignores clicks.
 */
using UnityEngine;

public class Door070KeyboardButton : tk2dUIBaseItemControl 
{
	public KeyboardController keyboardController;

	private GameManager gameManager;

	public RoomController controller;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable()
	
	{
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
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Camera.main.transform.position);
			keyboardController.ToggleKeyboard ();
		}

	}

}
