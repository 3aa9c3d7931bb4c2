/*
 * Breaks open a hole when the axe is used on it while the door is closed. The active inventory
 * item must be named "Axe"; it is taken out of the inventory and a blow sound plays. This object's
 * renderer and the key object are then shown, and the script disables itself.
 */
using UnityEngine;

public class Door076Axe : MonoBehaviour {
    public RoomController controller;
    private GameManager gameManager;
    public GameObject key;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
	public void HitHole () {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if ((activeItem != null) && activeItem.gameObject.name.Equals("Axe")) {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);
                GetComponent<Renderer>().enabled = true;
                key.SetActive(true);
                enabled = false;
            }
        }
    }
}
