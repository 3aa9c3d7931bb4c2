/*
 * Shows the screen picture when the item named Roll is applied while the door is closed. The roll
 * leaves its cell, the screen's renderer is turned on, and the matches' collider is enabled so
 * they can receive input from then on, with the tutorial moved to state 4.
 */
using UnityEngine;

public class Door025Screen : MonoBehaviour
{
    GameManager gameManager;
    public GameObject screen;
    public GameObject matches;
    public RoomController controller;

    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    #endregion

    #region Methods
    public void ShowScreen()
    {
        if( gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();

            if(selectedObject != null && selectedObject.gameObject.name.Equals("Roll"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                screen.GetComponent<Renderer>().enabled = true;
                matches.GetComponent<Collider>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 4);
            }
        }
    }
    #endregion
}
