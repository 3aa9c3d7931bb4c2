/*
 * Opens room 55's door when the keyboard reports a valid code, listening to OnValidValueEntered
 * while this component is enabled. If the door is still closed, it disables the keyboard's
 * collider and toggles the keyboard. It then opens the door through the RoomController on the same
 * object and records room 56 as reached.
 */
using UnityEngine;

public class Door055Controller : MonoBehaviour
{
    public KeyboardController keyboardController;
    private GameManager gameManager;
    private RoomController controller;
    public GameObject keyboard;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // The RoomController must sit on this same GameObject. It is looked up in Start, so Open
        // and ValidValueEntered rely on Start having run first.
        controller = GetComponent<RoomController>();
    }

    private void OnEnable()
    {
        if (keyboardController)
        {
            this.keyboardController.OnValidValueEntered += ValidValueEntered;
        }
    }

    private void OnDisable()
    {
        if (keyboardController)
        {
            this.keyboardController.OnValidValueEntered -= ValidValueEntered;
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
            keyboardController.ToggleKeyboard();
            controller.OpenDoor();
            controller.tutorialAnimator.SetInteger("State", 0);

            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 56)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 56);
            }
            PlayerPrefs.SetInt("Room056State", 1);
            PlayerPrefs.Save();
        }
    }
}
