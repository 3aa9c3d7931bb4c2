/*
 * Opens the door once symbol 0 shows sprite id 4 and symbols 1 and 2 show id 0. It advances the
 * tutorial State each frame as the symbols match in order. On success it locks the symbols, saves
 * progress to room 36 and stops updating.
 */
using UnityEngine;

public class Door035Controller : MonoBehaviour {

	public GameObject[] symbols;
	public RoomController controller;

	void Update() {
		if (symbols[0].GetComponent<tk2dSprite>().spriteId == 4) {
			controller.tutorialAnimator.SetInteger("State", 2);
			if (symbols[1].GetComponent<tk2dSprite>().spriteId == 0) {
				controller.tutorialAnimator.SetInteger("State", 3);
				if (symbols[2].GetComponent<tk2dSprite>().spriteId == 0) {
					controller.tutorialAnimator.SetInteger("State", 0);
					foreach (GameObject symbol in symbols) {
						symbol.GetComponent<Collider>().enabled = false;
					}
					controller.OpenDoor();
					// Only raises the saved furthest room and never lowers it.
					if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 36) {
						PlayerPrefs.SetInt("LastOpenedRoomID", 36);
					}
					PlayerPrefs.SetInt("Room036State", 1);
					PlayerPrefs.Save();
					this.enabled = false;
				}
			}
		} else {
			controller.tutorialAnimator.SetInteger("State", 1);
		}
	}
}
