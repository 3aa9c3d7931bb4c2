/*
 * Breaks a glass-covered button, then presses it. While the door is closed, the Hummer item is
 * consumed and the sprite becomes BrokenGlassButton. A later tap with sprite id 6 opens the door,
 * saves room 60 and disables the component; any other tap plays the error sound.
 */
using UnityEngine;

public class Door059Button : MonoBehaviour {
	private GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
		
	public void BrokenGlass() {
		if (gameManager.GetDoorState() != GameManager.DoorState.Closed) {
			return;
		}
		
		PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
		// The item check comes first, so a tap with the Hummer active never reaches the press
		// branch.
		if (pickedItem != null && pickedItem.gameObject.name.Equals("Hummer")) {
			gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
			AudioSource.PlayClipAtPoint(gameManager.sndGlass, Camera.main.transform.position);
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenGlassButton");
		} else if (this.gameObject.GetComponent<tk2dSprite>().spriteId == 6) {
			// The collider goes off first so the door cannot be triggered twice.
			this.GetComponent<Collider>().enabled = false;
			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
			controller.tutorialAnimator.SetInteger("State", 0);
			controller.OpenDoor();
			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 60) {
				PlayerPrefs.SetInt("LastOpenedRoomID", 60);
			}
			PlayerPrefs.SetInt("Room060State", 1);
			PlayerPrefs.Save();
			this.enabled = false;
		} else {
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
		}
	}
}
