/*
 * Routes clicks on this UI item to Clicked. Clicked beeps and toggles the keyboard only while the
 * game manager reports the door closed.
 */
using UnityEngine;


public class Door037KeyboardButton : tk2dUIBaseItemControl {

	public KeyboardController keyboardController;
	private GameManager gameManager;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// MARK: - EVENTS

	void OnEnable() {
		// Subscribing in OnEnable and removing in OnDisable keeps one handler per enabled period.
		if (uiItem) {
			uiItem.OnClick += Clicked;
		}
	}
	
	void OnDisable() {
		if (uiItem) {
			uiItem.OnClick -= Clicked;
		}
	}

	// MARK: - BEHAVIORS

	public void Clicked() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
			keyboardController.ToggleKeyboard();
		}
	}
}
