/*
 * Opens the room 12 door when the keyboard reports a valid entry. It listens to
 * OnValidValueEntered only while enabled. If the door is still closed, it turns off the keyboard
 * collider, opens the room, toggles the keyboard, and raises saved progress to room 13.
 */
using UnityEngine;

public class Door012Controller : MonoBehaviour
{
    public KeyboardController keyboardController;

    private GameManager gameManager;
    private RoomController controller;
    public GameObject keyboard;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // controller is the RoomController on this same GameObject, so that component must sit
        // alongside this one.
        controller = GetComponent<RoomController>();
    }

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

    public void Open()
    {
        controller.OpenDoor();
    }

    public void ValidValueEntered()
    {
        // The closed-state check keeps a second valid entry from running the open and save steps
        // again.
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            keyboard.GetComponent<Collider>().enabled = false;
            Open();
            keyboardController.ToggleKeyboard();
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 13) PlayerPrefs.SetInt("LastOpenedRoomID", 13);
            PlayerPrefs.SetInt("Room013State", 1);
            PlayerPrefs.Save();
        }

    }
}
