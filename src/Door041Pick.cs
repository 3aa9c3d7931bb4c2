/*
 * Assembles the pick. Clicking this object while the door is closed and the active item is named
 * "PickHead" consumes that item, shows the complete pick object, hides this one and advances the
 * tutorial to state 5.
 */
using UnityEngine;

public class Door041Pick : MonoBehaviour {
	private GameManager gameManager;
	public GameObject pick;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClickOnPick() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
			
			if (activeItem != null && activeItem.gameObject.name.Equals ("PickHead")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
				controller.tutorialAnimator.SetInteger ("State", 5);
				pick.SetActive(true);
				gameObject.SetActive(false);
			}		
		}
	}
}
