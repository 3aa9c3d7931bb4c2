/*
 * Places the bear head: applying the item named BearHead while the door is closed removes it from
 * the inventory, hides this object's renderer and shows the bear object. Update watches the bear's
 * local scale, and on the first frame its y is below 1 it resets the bear's rotation and disables
 * itself, so the reset runs once.
 */
using UnityEngine;

public class Door027Bear : MonoBehaviour
{
    public GameObject bear;
    GameManager gameManager;

    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    #endregion

    #region Methods
    public void Bear()
    {
        if( gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();

        if(selectedObject != null && selectedObject.gameObject.name.Equals("BearHead"))
        {
            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
            gameObject.GetComponent<Renderer>().enabled = false;
            bear.SetActive(true);
            AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
            
        }
        }
    }
    #endregion

    #region MonoBehaviour
    private void Update()
    {
        if(bear.transform.localScale.y < 1f)
            {
                bear.transform.localRotation = Quaternion.identity;
                enabled = false;
            }
    }
    #endregion
}
