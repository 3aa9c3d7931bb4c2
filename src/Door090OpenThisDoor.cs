/*
 * Opens the door when the Key is used on it while the door is closed. It extracts the key from the
 * active cell and records room 91 in PlayerPrefs. LastOpenedRoomID is raised to 91 only if it is
 * lower, and Room091State is set to 1 in every case.
 */
using UnityEngine;

public class Door090OpenThisDoor : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    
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
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();
                if (PlayerPrefs.GetInt("LastOpenedRoomID",1)<91)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID",91);
                }     
                PlayerPrefs.SetInt("Room091State",1);
                PlayerPrefs.Save();                
            }
        }
    }
}
