/*
 * Opens the door once the keypad reports a valid entry. The RoomController on this same object
 * opens the door, the projector is hidden, the keypad is closed, and progress is saved so room 26
 * becomes reachable.
 */
using UnityEngine;

public class Door025KeyboardEventsHandler : MonoBehaviour
{

    public KeyboardController keyboardController;
    public GameObject projector;
    #region MonoBehaviour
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
    #endregion

    #region Methods
    public void ValidValueEntered()
    {
        gameObject.GetComponent<RoomController>().OpenDoor();
        projector.SetActive(false);
        keyboardController.ToggleKeyboard();

        // Only raises the saved highest room: a stored 30 stays 30, while a missing key counts as
        // 1.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 26)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 26);
        }
        
        PlayerPrefs.SetInt("Room026State", 1);
        PlayerPrefs.Save();
        
    }
    #endregion
}
