/*
 * When the keyboard reports a valid value, opens the door through the RoomController on this same
 * object, closes the keyboard and saves room 84 as reached.
 */
using UnityEngine;

public class Door083KeyboardEventsHandler : MonoBehaviour
{
	public KeyboardController keyboardController;

	void OnEnable()
	{
		// With no keyboard assigned, nothing is subscribed, so ValidValueEntered is never called
		// through the event.
		if (keyboardController)
		{
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}

	void OnDisable()
	{
		if (keyboardController)
		{
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}

	public void ValidValueEntered()
	{
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();

        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 84)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 84);
        }
        PlayerPrefs.SetInt("Room084State", 1);
        PlayerPrefs.Save();
    }
}
