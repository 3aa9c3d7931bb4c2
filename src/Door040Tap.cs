/*
 * Drives two steps of the room-40 puzzle. OpenWater turns the tap on and hands interaction to the
 * rag by swapping colliders. LockTip needs the door closed and the active item named "Rag": it
 * consumes the rag, fades the water in, floats the duck and plug to new spots and shows their
 * ripple objects. The plug and key become clickable right away, while the tap is disabled only
 * after the water fade finishes.
 */
using UnityEngine;

public class Door040Tap : MonoBehaviour {
	private GameManager gameManager;
	public GameObject rag;
	public GameObject tap;
	public GameObject tile;
	public GameObject duck;
	public GameObject waterRoundDuck;
	public GameObject plug;
	public GameObject waterRoundPlug;
	public GameObject key;
	public GameObject water;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OpenWater() {
		AudioSource.PlayClipAtPoint (gameManager.sndSnake, Camera.main.transform.position);
		LeanTween.alpha (gameObject, 1f, 0.5f);
		gameObject.GetComponent<Collider> ().enabled = false;
		rag.GetComponent<Collider> ().enabled = true;
		controller.tutorialAnimator.SetInteger ("State", 2);
	}

	public void LockTip() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
			
			if (activeItem != null && activeItem.gameObject.name.Equals ("Rag")) {
				controller.tutorialAnimator.SetInteger ("State", 0);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				// Tutorial state 4 is set in this callback, so it waits for the one-second water
				// fade.
				LeanTween.alpha (water, 1f, 1f).setOnComplete (delegate {
					tap.GetComponent<Collider> ().enabled = false;
					controller.tutorialAnimator.SetInteger ("State", 4);
				});
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
				tile.SetActive(false);
				LeanTween.moveLocalY (duck, -1.2f, 1.5f);
				waterRoundDuck.SetActive (true);
				LeanTween.moveLocalX (duck, -0.9f, 1.5f);
				LeanTween.moveLocalY (plug, -1.6f, 1.5f);
				LeanTween.moveLocalX (plug, 0.3f, 1.5f);
				plug.GetComponent<Collider>().enabled = true;
				waterRoundPlug.SetActive(true);
				key.GetComponent<Collider>().enabled = true;
			}		
		}
	}
}
