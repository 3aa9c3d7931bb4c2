/*
 * Turns the bandage into a knife when the Bandage item is used on the glass while the door is
 * closed. The item is deselected, and its sprite, rotation and stateOnSelect change.
 */
using UnityEngine;

public class Door069Knife : MonoBehaviour 
{
	public GameObject bandage;

	public RoomController controller;

	private GameManager gameManager;


	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickGlass()
	{
		if (gameManager.GetDoorState () == GameManager.DoorState.Closed) 
		{
			var item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.gameObject.name.Equals ("Bandage")) {
				bandage.GetComponent<PickedItem> ().Deselect ();
				AudioSource.PlayClipAtPoint (gameManager.sndMagic, Camera.main.transform.position);
				bandage.GetComponent<tk2dSprite> ().SetSprite ("Knife");
				bandage.transform.eulerAngles = new Vector3 (0, 0, 35f);
				bandage.GetComponent<PickedItem> ().stateOnSelect = 1;

				controller.tutorialAnimator.SetInteger("State", 3);

				// Items are matched by GameObject name, so this rename is what lets the knife
				// checks, such as Door069KeyboardButton's, accept the item.
				bandage.name = "Knife";
			}
		}

	}

}
