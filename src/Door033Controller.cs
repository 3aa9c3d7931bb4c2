/*
 * Opens the door when the keyboard reports a valid value while the door is still closed. The
 * keyboard's collider is turned off, the tutorial is reset, the door opens and the keyboard
 * closes. Progress to room 34 is then saved. The handler is attached on enable and removed on
 * disable.
 */
using UnityEngine;

public class Door033Controller : MonoBehaviour {

    public KeyboardController keyboardController;
    private GameManager gameManager;
    private RoomController controller;
    public GameObject keyboard;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        controller = GetComponent<RoomController>();

    }

    void OnEnable()
    {
        if (keyboardController)
        {
            // OnEnable runs before Start, so only the inspector-assigned keyboardController is
            // used here.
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
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            keyboard.GetComponent<Collider>().enabled = false;
            controller.tutorialAnimator.SetInteger("State", 0);
            // Goes through Open, which uses the RoomController taken from this GameObject in
            // Start.
            Open();           
            keyboardController.ToggleKeyboard();
            // The stored highest room is only raised. A missing entry reads as 1 and becomes 34.
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 34)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 34);
            }
            PlayerPrefs.SetInt("Room034State", 1);
            PlayerPrefs.Save();

        }
    }
	
}
