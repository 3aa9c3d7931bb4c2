/*
 * Opens the room-47 door when it is clicked with a held Key while the door is closed. The key is
 * removed from inventory, the tutorial is reset, the door is opened and progress for room 48 is
 * saved.
 */
using UnityEngine;

public class Door047OpenThisDoor : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	public void OpenThisDoor()
	{
		
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
		PickedItem item = gameManager.GetInventoryController().GetActiveItem();
		if(item != null && item.gameObject.name.Equals("Key"))
		{

			gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
			controller.tutorialAnimator.SetInteger("State", 0);
			controller.OpenDoor();
			// Only ever raised: a stored 47, or the default 1, becomes 48, and anything higher is
			// kept.
			if (PlayerPrefs.GetInt("LastOpenedRoomID",1)<48)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID",48);	
			}
			PlayerPrefs.SetInt("Room048State",1);
			PlayerPrefs.Save();
		}
		}
	}
}
