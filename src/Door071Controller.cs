/*
 * Coordinates room 71. Each Door071Knife calls CheckRopes after a cut, and once both ropes report
 * isUsed the active item is extracted and the tutorial advances. OpenThisDoor opens the door with
 * the Key item and records room 72.
 */
using UnityEngine;

public class Door071Controller : MonoBehaviour 
{
	private GameManager gameManager;

	public RoomController controller;

	public Door071Knife ropes1;
	public Door071Knife ropes2;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CheckRopes()
	{
		// Runs after every cut, so the first cut leaves the knife in the active cell and only the
		// second extracts it.
		if (ropes1.isUsed && ropes2.isUsed) 
		{
			gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
			controller.tutorialAnimator.SetInteger("State", 5);
		}
	}

	public void OpenThisDoor()
	{
		if (gameManager.GetDoorState () == GameManager.DoorState.Closed) {

			var item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.gameObject.name.Equals ("Key")) {

				controller.tutorialAnimator.SetInteger("State", 0);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				controller.OpenDoor ();
				// Raises LastOpenedRoomID to 72 only when it is lower, then marks Room072State and
				// saves.
				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 72) {
					PlayerPrefs.SetInt ("LastOpenedRoomID", 72);
				}
				PlayerPrefs.SetInt ("Room072State", 1);
				PlayerPrefs.Save ();
			}
		}
	}

}
