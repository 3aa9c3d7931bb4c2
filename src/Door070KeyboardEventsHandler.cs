/*
 * Opens the door when the keyboard reports a valid value, closes the keyboard and records room 71.
 * It expects a RoomController on the same GameObject.
 */
using UnityEngine;

public class Door070KeyboardEventsHandler : MonoBehaviour 
{
	public KeyboardController keyboardController;

	void OnEnable()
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
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();
		// Raised only when lower (an unset key reads as 1).
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 71)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 71);
		}
		PlayerPrefs.SetInt("Room071State", 1);
		PlayerPrefs.Save();
	}

}
