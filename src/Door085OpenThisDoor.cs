/*
 * Opens the door of room 85 when it is clicked with the Key while the door is closed. The tutorial
 * hint is reset, the key leaves the inventory, the door opens and room 86 is saved as reached.
 */
using UnityEngine;

public class Door085OpenThisDoor : MonoBehaviour {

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
            // Needs an active item named exactly Key; with no item or any other item, nothing
            // happens.
            if (gameManager.GetInventoryController().GetActiveItem() != null && gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Key"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();

                // Progress only moves forward, so a stored 86 or higher stays as it is.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 86)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 86);
                }
                PlayerPrefs.SetInt("Room086State", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
