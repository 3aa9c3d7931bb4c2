/*
 * Unlocks the room 29 door with the item named Key while the door is closed. The key leaves its
 * cell at once, a click plays and the tutorial resets, but the door opens and progress is saved
 * only after this object fades to transparent over 0.5 s.
 */
using UnityEngine;

public class Door029Controller : MonoBehaviour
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
                AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                controller.tutorialAnimator.SetInteger("State", 0);
                LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(()=> 
                {
                    controller.OpenDoor();
                    // Raises the saved highest room to 30 unless it is already 30 or more;
                    // Room030State and Save run either way.
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 30)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 30);
                    }
        
                    PlayerPrefs.SetInt("Room030State", 1);
                    PlayerPrefs.Save();
                });
            }
        }
    }

    
    #endregion
}
