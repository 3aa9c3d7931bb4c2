/*
 * Opens the room when the keyboard controller reports a valid value. It opens the door through the
 * RoomController on the same GameObject, toggles the keyboard away and saves room 38 as reached.
 */
using UnityEngine;


public class Door037KeyboardEventsHandler : MonoBehaviour {

	public KeyboardController keyboardController;

	// MARK: - EVENTS

	void OnEnable() {
		if (keyboardController) {
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	void OnDisable() {
		if (keyboardController) {
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}

	// MARK: - DELEGATES

	public void ValidValueEntered() {
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();
		// Keeps the furthest reached room from going down if an earlier room is replayed.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 38) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 38);
		}
		PlayerPrefs.SetInt("Room038State", 1);
		PlayerPrefs.Save();
	}
}
