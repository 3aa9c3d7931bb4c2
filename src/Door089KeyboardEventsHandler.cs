/*
 * Listens for KeyboardController's valid-value event only while enabled. The handler needs a
 * RoomController on the same GameObject; it toggles the keyboard after opening the door and
 * records room 90 in PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// Opens the door when a valid code is entered on the keyboard.
/// </summary>
public class Door089KeyboardEventsHandler : MonoBehaviour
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
        // LastOpenedRoomID is only raised: the default 1 becomes 90, while a higher stored value
        // is kept. Room090State is set regardless.
        if (PlayerPrefs.GetInt("LastOpenedRoomID",1)<90)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID",90);
        }     
        PlayerPrefs.SetInt("Room090State",1);
        PlayerPrefs.Save();  
    }
}
