/*
 * Opens the door when the active inventory item named "Key" is used on it while the door is
 * closed. The item is consumed, the room controller opens the door, and progress is saved so that
 * room 55 counts as unlocked.
 */
using UnityEngine;

public class Door054OpenThisDoor : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null)
            {
                if (activeItem.gameObject.name.Equals("Key"))
                {
                    controller.tutorialAnimator.SetInteger("State", 0);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.OpenDoor();

                    // Only raises the stored last opened room, so replaying an earlier room never
                    // lowers it; 1 is assumed when nothing has been saved.
                    if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 55)
                    {
                        PlayerPrefs.SetInt ("LastOpenedRoomID", 55);
                    }
                    PlayerPrefs.SetInt("Room055State", 1);
                    PlayerPrefs.Save();
                }
            }
        }

    }
}
