/*
 * Final button of the room. One click while the door is closed turns off its collider, clears the
 * tutorial, opens the door and saves room 40.
 */
using UnityEngine;

public class Door039OpenThisDoor : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// MARK: - BEHAVIORS

	public void OpenThisDoor() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			gameObject.GetComponent<Collider>().enabled = false;
			controller.tutorialAnimator.SetInteger("State", 0);
			controller.OpenDoor();
			// Only raises the saved furthest room and never lowers it.
			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 40) {
				PlayerPrefs.SetInt("LastOpenedRoomID", 40);
			}
			PlayerPrefs.SetInt("Room040State", 1);
			PlayerPrefs.Save();
		}
	}
}
