/*
 * Reacts when the keyboard controller reports a valid entry. It disables the paper's collider,
 * opens the door through the RoomController on this same object and toggles the keyboard. It then
 * records room 65 as reached.
 */
using UnityEngine;

public class Door064KeyboardEventsHandler : MonoBehaviour
{
    public KeyboardController keyboardController;
    public GameObject paper;


    void OnEnable()
    {

        if (keyboardController)
        {
            // The handler is attached only while this object is enabled, matching its removal in
            // OnDisable.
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
        paper.GetComponent<Collider>().enabled = false;   
        this.gameObject.GetComponent<RoomController>().OpenDoor();
        keyboardController.ToggleKeyboard();
        // LastOpenedRoomID is only raised, never lowered, here to 65.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 65)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 65);
        }
        PlayerPrefs.SetInt("Room065State", 1);
        PlayerPrefs.Save();
    }
}
