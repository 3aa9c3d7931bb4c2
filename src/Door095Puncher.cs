using UnityEngine;

public class Door095Puncher : MonoBehaviour
{
    public GameObject ticket;
    public GameObject lever;
    private GameManager gameManager;
    public RoomController controller;

	// Use this for initialization
	void Start ()
	{
	    gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
    public void AddedTicket()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            // This local hides the ticket field, so the scene object below has to be written as
            // this.ticket.
            PickedItem ticket = gameManager.GetInventoryController().GetActiveItem();

            if (ticket != null && ticket.gameObject.name.Equals("Ticked"))
            {
                controller.tutorialAnimator.SetInteger("State", 4);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                this.ticket.SetActive(true);
                lever.GetComponent<Collider>().enabled = true;
                GetComponent<Collider>().enabled = false;
            }
        }
    }
}
