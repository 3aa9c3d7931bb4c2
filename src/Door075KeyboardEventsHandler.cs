/*
 * Listens for the keyboard's valid-entry event while enabled. A valid code opens the door, toggles
 * the keyboard and records progress: LastOpenedRoomID is raised to at least 76 and Room076State is
 * set to 1.
 */
using UnityEngine;

public class Door075KeyboardEventsHandler : MonoBehaviour
{
	public KeyboardController keyboardController;


	void  OnEnable()
	{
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
		// Needs a RoomController on this same GameObject, and does not check the door state.
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();

        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 76)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 76);
        }

        PlayerPrefs.SetInt("Room076State", 1);
        PlayerPrefs.Save();


    }
}
