/*
 * Two-step exit button. Clicking with a held Key unlocks it by switching buttonDoor's sprite to
 * "ButtonDoorOpened". A later click with anything else held, or nothing, opens the door once that
 * sprite is showing, and saves progress for room 49.
 */
using UnityEngine;

public class Door048Button : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public GameObject buttonDoor;
		// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void PressButton()
	{
		
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("Key"))
			{
				
				AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				buttonDoor.GetComponent<tk2dSprite>().SetSprite("ButtonDoorOpened");
			}
			else if(buttonDoor.GetComponent<tk2dSprite>().spriteId == 3)
			{
				controller.tutorialAnimator.SetInteger("State", 0);
				controller.OpenDoor();
				// Only ever raised: a stored 48, or the default 1, becomes 49.
				if (PlayerPrefs.GetInt("LastOpenedRoomID",1)<49)
				{
					PlayerPrefs.SetInt("LastOpenedRoomID",49);	
				}
				PlayerPrefs.SetInt("Room049State",1);
				PlayerPrefs.Save();

			}
		}
	}
}
