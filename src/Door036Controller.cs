/*
 * Checks every frame whether both halves have been dragged fully open: left at local x -1.5 or
 * less, right at 1.4 or more. Once they are, it opens the door, saves room 37, and disables itself
 * so this runs once.
 */
using UnityEngine;

public class Door036Controller : MonoBehaviour {

	public GameObject[] doors;
	public RoomController controller;

	void Update() {
		if (doors[0].transform.localPosition.x <= -1.5f && doors[1].transform.localPosition.x >= 1.4f) {
			OpenThisDoor();
		}
	}

	private void OpenThisDoor() {
		controller.OpenDoor();
		controller.tutorialAnimator.SetInteger("State", 0);
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 37) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 37);
		}
		PlayerPrefs.SetInt("Room037State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}
}
