/*
 * Reacts to a valid keyboard entry. It stops the particles, fades out the light and number and
 * hides both when the number's fade ends, opens the door, closes the keyboard and saves progress
 * for room 98. The handler is attached to keyboardController on enable and removed on disable.
 */
using UnityEngine;

public class Door097KeyboardEventsHandler : MonoBehaviour {

    public KeyboardController keyboardController;
    public GameObject _light; // Light.
    public GameObject number; // Number in the keyboard.

    public GameObject particles;

    private void OnEnable() {
        if (keyboardController) {
            keyboardController.OnValidValueEntered += ValidValueEntered;
        }
    }

    private void OnDisable() {
        if (keyboardController) {
            keyboardController.OnValidValueEntered -= ValidValueEntered;
        }
    }

    public void ValidValueEntered() {
        particles.SetActive(false);
        LeanTween.alpha(_light, 0, 0.5f);
        LeanTween.alpha(number, 0, 0.5f).setOnComplete(() => {
            _light.SetActive(false);
            number.SetActive(false);
        });
        // Uses the RoomController on this same GameObject, so that component must be present
        // alongside this one.
        gameObject.GetComponent<RoomController>().OpenDoor();
        keyboardController.ToggleKeyboard();

        // Save the last opened room.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 98) {
            PlayerPrefs.SetInt("LastOpenedRoomID", 98);
        }

        // Save the door state.
        PlayerPrefs.SetInt("Room098State", 1);
        PlayerPrefs.Save();
    }
}
