/*
 * Opens the door when it is tapped with the Key item while closed, consuming the key and resetting
 * the tutorial state, then records room 66 as reached in PlayerPrefs.
 */
using UnityEngine;

public class Door065OpenThisDoor : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
 
    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Key"))
                {
                    controller.tutorialAnimator.SetInteger("State", 0);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.OpenDoor();
                    // LastOpenedRoomID only grows: an unsaved value defaults to 1 and becomes 66,
                    // while a saved 70 is kept.
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 66)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 66);
                    }
                    PlayerPrefs.SetInt("Room066State", 1);
                    PlayerPrefs.Save();
                }
            }
        }
    }
}
