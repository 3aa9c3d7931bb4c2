/*
 * Works in two steps. Using an inventory item named PaperJank shows the inserted paper. A later
 * click with any other item, or none, while that paper is showing replaces it with the output
 * paper. That click also enables the keyboard's collider and turns the typewriter off.
 */
using UnityEngine;

public class Door033Typewriter : MonoBehaviour {
    public GameObject paperIn;
    public GameObject paperOut;
    private GameManager gameManager;
    public GameObject keyboard;
    public RoomController controller;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
    public void Click()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null && activeItem.gameObject.name.Equals("PaperJank"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                paperIn.SetActive(true);
                
            }
            else if (paperIn.activeSelf)
            {
                paperIn.SetActive(false);
                paperOut.SetActive(true);
                controller.tutorialAnimator.SetInteger("State", 5);
                // Both the collider and this component are switched off, so further clicks are
                // ignored.
                this.gameObject.GetComponent<Collider>().enabled=false;
                keyboard.GetComponent<Collider>().enabled = true;
                this.enabled = false;
            }
        }
    }
}
