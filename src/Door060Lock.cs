/*
 * Opens the door with the Card item while the door is closed; any other item, or none, plays the
 * error sound.
 */
using UnityEngine;

public class Door060Lock : MonoBehaviour {
	private GameManager gameManager;
	public RoomController controller;
	public GameObject card;
	public GameObject lamp;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor() {
		if (gameManager.GetDoorState() != GameManager.DoorState.Closed) {
			return;
		}

		PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
		if (pickedItem == null || !pickedItem.gameObject.name.Equals("Card")) {
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
			return;
		}
		controller.tutorialAnimator.SetInteger("State", 0);
		gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
		AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
		card.SetActive (true);
		// The card shows at once. Open runs a second later to light the lamp, open the door and
		// save room 61, raising LastOpenedRoomID only if it is lower.
		Invoke ("Open", 1f);
	}

	private void Open () {
		lamp.SetActive (true);
		controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 61) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 61);
		}
		PlayerPrefs.SetInt("Room061State", 1);
		PlayerPrefs.Save();
	}
}
