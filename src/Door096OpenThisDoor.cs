/*
 * Opens the door when the key is used on it while the door is closed. The key is taken from the
 * active inventory cell, the RoomController opens the door, and progress for room 97 is saved to
 * PlayerPrefs. If no item is active, or the active item is not named Key, nothing happens.
 */
using UnityEngine;
using UnityEngine.UI;
using ItemList;
using UnityEngine.SceneManagement;

public class Door096OpenThisDoor : MonoBehaviour {

    private GameManager gameManager; // GameManager game object.
    public RoomController controller; // RoomController object.

    private void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void OpenThisDoor() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.gameObject.name.Equals("Key")) {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();
                // This can only raise LastOpenedRoomID. A stored 96, or a missing key read as 1,
                // becomes 97, while a stored 120 is kept.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 97) {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 97);
                }
                PlayerPrefs.SetInt("Room097State", 1);
                PlayerPrefs.Save();
            }
        }    
    }
}
