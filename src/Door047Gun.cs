/*
 * Loads the gun: clicking it while holding a Patron item, with the door closed, uses the item,
 * plays a click, switches the sprite to "Gun", turns on this object's PickedItem component and
 * disables this component.
 */
using UnityEngine;

public class Door047Gun : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	public void ClickGun()
	{

		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) 
		{

			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("Patron"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

				AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
				
				this.gameObject.GetComponent<tk2dSprite>().SetSprite("Gun");
				// PickedItem stays off until loading, and is switched on only after the sprite
				// change.
				this.gameObject.GetComponent<PickedItem>().enabled = true;
				this.enabled = false;
			}
		}
	}
}
