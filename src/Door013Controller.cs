/*
 * Runs the room 13 code door. A valid keyboard entry while the door is closed turns off the
 * keyboard collider, sets the tutorial state to 0, toggles the keyboard and saves progress to room
 * 14. One second later it starts Open, which fades the door out over 1.5 s and then moves the
 * level-switch region and opens the room. Check picks the tutorial state from which of pic and tv
 * are active. ExtractItem takes the active inventory item only when counter is 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Door013Controller : MonoBehaviour
{
    public KeyboardController keyboardController;

    private GameManager gameManager;
    private RoomController controller;
    public GameObject keyboard;
    public GameObject door;

    public int counter;
    public GameObject pic;
    public GameObject tv;
    public GameObject swichLevelRegion;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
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

    public void ExtractItem()
    {
        // counter is public and is not changed here, so whatever sets it decides when the item is
        // taken.
        if(counter==2)
        {
            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
        }
    }

    public void Open()
    {
        LeanTween.alpha(door, 0f, 1.5f).setOnComplete(() => {
            // The region is moved only after the fade completes, so it is not usable while the
            // door is still visible.
            swichLevelRegion.transform.localPosition = new Vector3(0.4f, 0.86f, 9);
            controller.OpenDoor();
        });
    }
    public void ValidValueEntered()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            keyboard.GetComponent<Collider>().enabled = false;
            controller.tutorialAnimator.SetInteger("State", 0);
            // Invoke looks up Open by its name string, so renaming Open would make this delayed
            // call stop without any error.
            Invoke("Open", 1f);
            keyboardController.ToggleKeyboard();
            // Progress is saved straight away, even though the room opens about 2.5 s later, after
            // the delay and the fade.
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 14) PlayerPrefs.SetInt("LastOpenedRoomID", 14);
            PlayerPrefs.SetInt("Room014State", 1);
            PlayerPrefs.Save();
        }

    }

    

    public void Check()
    {
        // If neither object is active, the state is left unchanged. Otherwise pic alone gives 3,
        // tv alone gives 2, and both give 4.
        if (pic.activeSelf && !tv.activeSelf)
        {
            controller.tutorialAnimator.SetInteger("State", 3);
        }
        if (!pic.activeSelf && tv.activeSelf)
        {
            controller.tutorialAnimator.SetInteger("State", 2);
        }
        if (pic.activeSelf && tv.activeSelf)
        {
            controller.tutorialAnimator.SetInteger("State", 4);
        }
    }

}
