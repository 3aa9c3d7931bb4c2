/*
 * A two-step lock. A click while holding Key uses up the key and swaps the closed object for the
 * open one. A later click with the open object showing and no key held disables the collider,
 * opens the door and records progress: LastOpenedRoomID is raised to at least 75 and Room075State
 * is set to 1.
 */
using UnityEngine;

public class Door074Button : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;
    public GameObject open, closed;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

	public void ClickButton() {

		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {

			PickedItem pickedItem = gameManager.GetInventoryController ().GetActiveItem ();

			if (pickedItem != null && pickedItem.name.Equals ("Key")) {

				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Camera.main.transform.position);

				closed.SetActive (false);
				open.SetActive (true);


			} else if (open.activeSelf) {

				// This is an else branch, so the click that uses the key never opens the door in
				// the same call.
				controller.tutorialAnimator.SetInteger ("State", 0);
				GetComponent<Collider> ().enabled = false;
				controller.OpenDoor ();

				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 75) {
					PlayerPrefs.SetInt ("LastOpenedRoomID", 75);
				}

                PlayerPrefs.SetInt("Room075State", 1);
				PlayerPrefs.Save ();
			}
		}
	}

}
