/*
 * Opens the door when the Key is used on it while the door is closed. It destroys the matchbox
 * item, extracts the key from the active inventory cell, opens the door, and saves progress to
 * PlayerPrefs.
 */
using UnityEngine;

public class Door086OpenThisDoor : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject matchBox;
    
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
    }
	
    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            var activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null && activeItem.gameObject.name.Equals("Key"))
            {
                controller.tutorialAnimator.SetInteger("State",0);
                matchBox.GetComponent<PickedItem>().DestroyItem();
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();
                // LastOpenedRoomID only moves forward: the default 1 becomes 87, while a stored 90
                // stays 90. Room087State is set to 1 either way.
                if (PlayerPrefs.GetInt("LastOpenedRoomID",1)<87)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID",87);
                }
                PlayerPrefs.SetInt("Room087State",1);
                PlayerPrefs.Save();
            }
        }
    }
}
