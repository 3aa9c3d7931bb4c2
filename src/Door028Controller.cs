/*
 * Opens the room 28 door when the item named Key is applied while it is closed. The key leaves its
 * cell, the tutorial resets to state 0, the door opens, and progress is saved.
 */
using UnityEngine;

public class Door028Controller : MonoBehaviour
{
    GameManager gameManager;
    public RoomController controller;
    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    #endregion

    #region Methods
    public void OpenThisDoor()
    {
        if( gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();

            if(selectedObject != null && selectedObject.gameObject.name.Equals("Key"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 0);
                controller.OpenDoor();
                // Only raises LastOpenedRoomID: a saved 31 is left alone, while 28 or a missing
                // key becomes 29. Room029State is set in every case.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 29)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 29);
                }
        
                PlayerPrefs.SetInt("Room029State", 1);
                PlayerPrefs.Save();
            }
        }
    }
    #endregion
}
