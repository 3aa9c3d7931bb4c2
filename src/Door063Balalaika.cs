/*
 * Uses the BalalaikaItem on this object while the door is closed. The item is consumed, this
 * object's renderer is shown and the paw is tilted, and the hat's collider is enabled so the hat
 * can be used next. The tutorial moves to state 5.
 */
using UnityEngine;

public class Door063Balalaika : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject paw;
    public GameObject hat;

    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
    public void MakeBalalaika()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("BalalaikaItem"))
                {
                    controller.tutorialAnimator.SetInteger("State", 5);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    this.gameObject.GetComponent<Renderer>().enabled = true;
                    // This sets an absolute angle of 30 degrees rather than rotating by 30, so the
                    // pose is the same however the paw stood before.
                    paw.transform.localEulerAngles = new Vector3(0, 0, 30f);
                    hat.GetComponent<Collider>().enabled = true;
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
                    this.enabled = false;
                }
            }
        }
    }
    
}
