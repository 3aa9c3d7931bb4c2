/*
 * Opens the door when the Key item is used on it while the door is closed, then records room 73 in
 * PlayerPrefs.
 */
using UnityEngine;

public class Door072OpenThisDoor : MonoBehaviour 
{

	private GameManager gameManager;

	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor()
	{
		if (gameManager.GetDoorState () == GameManager.DoorState.Closed) {

			var item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.gameObject.name.Equals ("Key")) {

				controller.tutorialAnimator.SetInteger("State", 0);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				controller.OpenDoor ();
				// Raises LastOpenedRoomID to 73 only when it is lower (an unset key reads as 1),
				// sets Room073State to 1 and saves immediately.
				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 73) {
					PlayerPrefs.SetInt ("LastOpenedRoomID", 73);
				}
				PlayerPrefs.SetInt ("Room073State", 1);
				PlayerPrefs.Save ();
			}
		}
	}
}
