/*
 * Opens the door when the active "JewelItem" is used on it while closed. The jewel is removed from
 * the inventory and shown on this object, and Open runs half a second later to open the door and
 * record room 100 as reached.
 */
using UnityEngine;

public class Door099Jewel : MonoBehaviour 
{
    GameManager gameManager;
    public RoomController controller;

	void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();

            if (item != null && item.gameObject.name.Equals("JewelItem"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);

                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                GetComponent<Renderer>().enabled = true;
                // Open is called by name, and the shown jewel stays visible for 0.5 s before the
                // door opens.
                Invoke("Open", 0.5f);
            }
        }
    }

    void Open()
    {
        controller.OpenDoor();
        // This only raises the stored room ID and never lowers it; the default is 1.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 100)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 100);
        }
        PlayerPrefs.SetInt("Room100State", 1);
        PlayerPrefs.Save();
    }
}
