/*
 * Opens the door of room 84 when it is clicked with the Key as the active item. The key leaves the
 * inventory, the door opens and room 85 is saved as reached. Any other click does nothing.
 */
using UnityEngine;

public class Door084OpenThisDoor : MonoBehaviour
{

    private GameManager gameManager;

    public RoomController controller;
    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            // The item's name must equal Key exactly.
            if (gameManager.GetInventoryController().GetActiveItem() != null && gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Key"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();

                // LastOpenedRoomID is raised to 85 but never lowered.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 85)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 85);
                }
                PlayerPrefs.SetInt("Room085State", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
