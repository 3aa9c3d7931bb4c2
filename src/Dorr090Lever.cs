/*
 * Takes the LeverItem while the door is closed. It consumes the item, shows the lever, and enables
 * the Door090RotateLever component on the same GameObject so the lever can be turned. It then
 * disables itself.
 */
using UnityEngine;

public class Dorr090Lever : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject lever;
    

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
    }

	public void AddedLever()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            var activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null && activeItem.gameObject.name.Equals("LeverItem"))
            {
                controller.tutorialAnimator.SetInteger("State", 7);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch,Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                lever.SetActive(true);
                // Door090RotateLever attaches its touch handlers in OnEnable, so enabling it here
                // is what makes dragging the lever work.
                gameObject.GetComponent<Door090RotateLever>().enabled = true;
                this.enabled = false;
            }
        }
    }
}
