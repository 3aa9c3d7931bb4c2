/*
 * Cuts one rope when the Knife item is used on it while the door is closed. The sprite's
 * horizontal scale is flipped, the rope moves to a mirrored position and the knife's stateOnSelect
 * is set to match. isUsed is set before the controller's CheckRopes runs, so the controller sees
 * this rope as cut. The knife is deselected last.
 */
using UnityEngine;

public class Door071Knife : MonoBehaviour 
{
	private GameManager gameManager;

	public RoomController controller;

	public Door071Controller doorController;

	public bool isUsed = false;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CutRopes()
	{
		if (gameManager.GetDoorState () == GameManager.DoorState.Closed) {

			var item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.gameObject.name.Equals ("Knife")) {

				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);

				// Example: a negative x scale becomes 1, with the rope moved to x 0.07 and state
				// 3; any other scale becomes -1, with the rope at x -0.07 and state 4.
				if(gameObject.GetComponent<tk2dSprite>().scale.x < 0f)
				{
					gameObject.GetComponent<tk2dSprite>().scale = new Vector3(1,1,1);
					LeanTween.moveLocal (gameObject, new Vector3 (.07f, -1.5f, -1f), .5f);
					item.stateOnSelect = 3;
				}
				else
				{
					gameObject.GetComponent<tk2dSprite>().scale = new Vector3(-1,1,1);
					LeanTween.moveLocal (gameObject, new Vector3 (-.07f, -1.5f, -1f), .5f);
					item.stateOnSelect = 4;
				}


				controller.tutorialAnimator.SetInteger("State", 2);

				gameObject.GetComponent<tk2dSprite> ().SetSprite ("RopesDown");

				isUsed = true;

				doorController.CheckRopes ();

				item.Deselect ();
			}
		}
	}
}
