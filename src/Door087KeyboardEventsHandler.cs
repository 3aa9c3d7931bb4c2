/*
 * Listens for KeyboardController's valid-value event only while enabled. The handler needs a
 * RoomController on the same GameObject; it toggles the keyboard after opening the door and
 * records room 88 in PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// Opens the door when a valid code is entered on the keyboard.
/// </summary>
public class Door087KeyboardEventsHandler : MonoBehaviour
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
		GetComponent<RoomController>().OpenDoor();
        keyboardController.ToggleKeyboard();
        // LastOpenedRoomID is only raised: the default 1 becomes 88, while a higher stored value
        // is kept. Room088State is set regardless.
        if (PlayerPrefs.GetInt("LastOpenedRoomID",1)<88)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID",88);
        }     
        PlayerPrefs.SetInt("Room088State",1);
        PlayerPrefs.Save();  
    }
}
