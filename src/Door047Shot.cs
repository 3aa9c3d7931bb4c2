/*
 * Shooting the hanging vase: clicking it while holding a Gun item, with the door closed, uses the
 * gun, plays the breaking sounds, sets tutorial state 6, shows the broken vase and deactivates
 * this object.
 */
using UnityEngine;

public class Door047Shot : MonoBehaviour {


	private GameManager gameManager;
	public RoomController controller;
	public GameObject brokenSilingVase;
	public GameObject brokenVaseOnBottom;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void Shot()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) 
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("Gun"))
			{
				// The gun is removed from inventory before the effects, so one shot uses it up.
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

				AudioSource.PlayClipAtPoint(gameManager.sndGlass, Camera.main.transform.position);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
				controller.tutorialAnimator.SetInteger("State", 6);
				brokenSilingVase.SetActive(true);
				// Deactivating the object hides the intact vase and stops it receiving further
				// clicks.
				this.gameObject.SetActive(false);
				this.enabled = false;

			}
		}
	}
}
