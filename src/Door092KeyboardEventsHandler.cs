using UnityEngine;

public class Door092KeyboardEventsHandler : MonoBehaviour
{
    public KeyboardController keyboardController;
    public GameObject room;
    public GameObject flashLight;

    void OnEnable()
    {
        if (keyboardController)
        {
            // The handler is attached only while enabled and detached in OnDisable.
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
        room.GetComponent<Collider>().enabled = false;
        flashLight.GetComponent<PickedItem>().DestroyItem();
        gameObject.GetComponent<RoomController>().OpenDoor();
        keyboardController.ToggleKeyboard();

        // Raised to 93 only when the saved value is lower; a missing key reads as 1.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 93)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 93);
        }

        PlayerPrefs.SetInt("Room093State", 1);
        PlayerPrefs.Save();
    }
}
