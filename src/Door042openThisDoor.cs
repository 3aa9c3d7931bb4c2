/*
 * Opens the closed door when the active inventory item is named "Key". It consumes the key, then
 * saves room 43 as unlocked and sets its state flag.
 */
using UnityEngine;

public class Door042openThisDoor : MonoBehaviour {
	private GameManager gameManager;
	public RoomController controller;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void OpenThisDoor() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
			
			if (activeItem != null && activeItem.gameObject.name.Equals ("Key")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				controller.tutorialAnimator.SetInteger ("State", 0);
				controller.OpenDoor ();

				// Compares before writing, so the furthest unlocked room id only ever grows.
				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 43) {
					PlayerPrefs.SetInt ("LastOpenedRoomID", 43);
				}
				
				PlayerPrefs.SetInt ("Room043State", 1);
				PlayerPrefs.Save ();
			}
		}
	}
}
