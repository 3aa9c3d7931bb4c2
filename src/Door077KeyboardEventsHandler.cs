/*
 * Reacts to a valid keyboard entry by opening the door through the RoomController on the same
 * GameObject, toggling the keyboard and saving progress for room 78.
 */
using UnityEngine;

public class Door077KeyboardEventsHandler: MonoBehaviour {
	
	public KeyboardController keyboardController;
	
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
	
	public void ValidValueEntered() {
        gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();
        // As for room 77, the stored value is only raised, never lowered.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 78) {
            PlayerPrefs.SetInt("LastOpenedRoomID", 78);
        }
        PlayerPrefs.SetInt("Room078State", 1);
        PlayerPrefs.Save();
    }
}
