/*
 * Opens or closes the on-screen keyboard with a beep when its tk2d UI item is clicked, but only
 * while the door is closed.
 */
using UnityEngine;

public class Door077KeyboardButton : tk2dUIBaseItemControl {
	public KeyboardController keyboardController;
	private GameManager gameManager;
    public RoomController controller;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable() {
		// Subscribing here and unsubscribing in OnDisable keeps one handler per enable, so
		// re-enabling does not make Clicked run twice.
		if (uiItem) {
			uiItem.OnClick += Clicked;
		}
	}
	void OnDisable() {
		if (uiItem) {
			uiItem.OnClick -= Clicked;
		}
	}
	public void Clicked() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
			keyboardController.ToggleKeyboard();
		}
	}
}
