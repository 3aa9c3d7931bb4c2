/*
 * Places the book: applying the item named Book while the door is closed removes it from the
 * inventory, shows this object's renderer and plays a sound. It then hands control to
 * Door028SlideBook on the same object by enabling it and disabling this script, so the book is
 * placed once.
 */
using UnityEngine;

public class Door028Book : MonoBehaviour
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
    public void ClickOnBook()
    {
        if( gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();

        if(selectedObject != null && selectedObject.gameObject.name.Equals("Book"))
        {
            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
            gameObject.GetComponent<Renderer>().enabled = true;
            AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
            gameObject.GetComponent<Door028SlideBook>().enabled = true;
            this.enabled = false;
        }
        }
    }
    #endregion
}
