/*
 * Opens the room when clicked with the inventory item named Key active and the door still closed.
 * The key leaves its cell, the door opens, and room 39 is saved as reached. Any other item, or
 * none, changes nothing.
 */
using UnityEngine;

public class Door038OpenDoor : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// MARK: - BEHAVIORS

	public void OpenThisDoor() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null) {
				// Matches by GameObject name, so the item must be named exactly Key.
				if (activeItem.gameObject.name.Equals("Key")) {
					controller.tutorialAnimator.SetInteger("State", 0);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					controller.OpenDoor();
					if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 39) {
						PlayerPrefs.SetInt("LastOpenedRoomID", 39);
					}
					PlayerPrefs.SetInt("Room039State", 1);
					PlayerPrefs.Save();
				}
			}
		}
	}
}
