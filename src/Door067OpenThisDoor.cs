/*
 * Opens the door when the Key item is used on it while the door is closed, then records room 68 as
 * reached in PlayerPrefs.
 */
using UnityEngine;

public class Door067OpenThisDoor : MonoBehaviour 
{

	private GameManager gameManager;

	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			var item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null && item.gameObject.name.Equals("Key"))
			{

				controller.tutorialAnimator.SetInteger("State", 0);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.OpenDoor();

				// LastOpenedRoomID is only raised here, to 68 if it is lower (an unset key reads
				// as 1), so replaying this room never lowers it. Room068State is set to 1 and
				// saved immediately.
				if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 68)
				{
					PlayerPrefs.SetInt("LastOpenedRoomID", 68);
				}
				PlayerPrefs.SetInt("Room068State", 1);
				PlayerPrefs.Save();
			}
		}
	}
}
