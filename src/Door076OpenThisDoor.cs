/*
 * Opens the room's door when an active inventory item named "Key" is used while the door is
 * closed, then records progress in PlayerPrefs and disables itself.
 */
using UnityEngine;

public class Door076OpenThisDoor : MonoBehaviour {
    public RoomController controller;
    private GameManager gameManager;


    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    public void OpenThisDoor () {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if ((activeItem != null) && activeItem.gameObject.name.Equals("Key")) {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 0);
                controller.OpenDoor();
                // Raises the furthest opened room to 77 without ever lowering it: a missing entry
                // reads as 1 and becomes 77, while a stored 80 stays 80.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 77) {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 77);
                }
                PlayerPrefs.SetInt("Room077State", 1);
                PlayerPrefs.Save();
                enabled = false;
            }
        }
    }
}
