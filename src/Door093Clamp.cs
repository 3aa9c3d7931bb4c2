using UnityEngine;

public class Door093Clamp : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    // Use this for initialization
	void Start ()
	{
	    gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
    /// <summary>
    /// Works only with ClampItem active. The item leaves the inventory, the clamp renderer turns on
    /// and the collider is disabled so this runs once. Door093Valve reads that renderer.
    /// </summary>
    public void ClickClamp()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem clampItem = gameManager.GetInventoryController().GetActiveItem();

            if (clampItem != null && clampItem.gameObject.name.Equals("ClampItem"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
                controller.tutorialAnimator.SetInteger("State", 4);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<Renderer>().enabled = true;
                GetComponent<Collider>().enabled = false;
            }
        }
    }
}
