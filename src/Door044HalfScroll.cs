/*
 * Places the scroll. Clicking while the door is closed and the active item is named "Scroll"
 * consumes that item, makes this object's renderer visible, activates the swipe part and moves the
 * tutorial to state 9.
 */
using UnityEngine;

public class Door044HalfScroll : MonoBehaviour
{
	private GameManager gameManager;
	public RoomController controller;
	public GameObject swipePart;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void ShowHalfScroll() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
			
			if (activeItem != null && activeItem.gameObject.name.Equals ("Scroll")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
				gameObject.GetComponent<Renderer>().enabled = true;
				swipePart.SetActive(true);
				controller.tutorialAnimator.SetInteger ("State", 9);
			}		
		}
	}
}
