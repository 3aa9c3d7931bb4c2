/*
 * Opens room 56's door on a valid keyboard code, using the same event wiring as the room 55
 * controller. It also fades out each fish over half a second, and the girl over one second before
 * deactivating her. Progress is saved so that room 57 counts as reached.
 */
using UnityEngine;

public class Door056Controller : MonoBehaviour {

    public KeyboardController keyboardController;
    private GameManager gameManager;
    private RoomController controller;

    public GameObject keyboard;

    public GameObject girl;
    /// <summary>
    /// If the array is empty, the fish fades are simply skipped.
    /// </summary>
    public GameObject[] fishes;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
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
            // Disabling the keyboard's collider stops further presses once the code has been
            // accepted.
            keyboard.GetComponent<Collider>().enabled = false;

            // The fades start together and run alongside the door opening; nothing waits for them
            // to finish.
            foreach (GameObject fish in fishes)
            {
                LeanTween.alpha(fish, 0, 0.5f);
            }

            LeanTween.alpha(girl, 0, 1).setOnComplete(() =>
            {
                girl.SetActive(false);
            });

            keyboardController.ToggleKeyboard();
            controller.OpenDoor();

            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 57)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 57);
            }
            PlayerPrefs.SetInt("Room057State", 1);
            PlayerPrefs.Save();
        }
    }
}
