/*
 * Opens the door when the active item named Key is used while the door is closed, consuming the
 * key. LastOpenedRoomID is only raised, never lowered, and Room058State is set to 1 and saved.
 */
using UnityEngine;

public class Door057OpenThisDoor : MonoBehaviour {
	private GameManager gameManager;
	public RoomController controller;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor() {
		if (gameManager.GetDoorState() != GameManager.DoorState.Closed) {
			return;
		}

		PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
		if (pickedItem == null || !pickedItem.gameObject.name.Equals("Key")) {
			return;
		}
		gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
		controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 58) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 58);
		}
		PlayerPrefs.SetInt("Room058State", 1);
		PlayerPrefs.Save();
	}
}
