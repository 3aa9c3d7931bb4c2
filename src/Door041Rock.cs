/*
 * Breaks two rocks with the item named "Pick" while the door is closed, using hit to count
 * strikes. The first click fades and hides rock1. The second click consumes the pick and fades
 * rock2, and when that fade ends the key becomes clickable and this object's collider and
 * component are switched off.
 */
using UnityEngine;

public class Door041Rock : MonoBehaviour
{
	private GameManager gameManager;
	public GameObject rock1;
	public GameObject rock2;
	public GameObject key;
	private int hit = 1;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClickOnRocks() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
			
			if (activeItem != null && activeItem.gameObject.name.Equals ("Pick")) {
				AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
				switch(hit) {
				case 1:
					LeanTween.alpha(rock1, 0f, 0.5f).setOnComplete( delegate {
						rock1.SetActive(false);
					});
					hit += 1;
					break;
				case 2:
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					LeanTween.alpha(rock2, 0f, 0.5f).setOnComplete( delegate {
						rock2.SetActive(false);
						key.GetComponent<Collider>().enabled = true;
						GetComponent<Collider>().enabled = false;
						enabled = false;
					});
					break;
				}
			}		
		}
	}
}
