/*
 * Opens the door when an inventory item named Axe is used on the wire. The axe is removed, and
 * each drag item listed on the door controller fades out and is then deactivated. The wire
 * switches to its broken sprite at a fixed local position, and progress to room 33 is saved.
 */
using UnityEngine;

public class Door032Wire : MonoBehaviour {
    private GameManager gameManager;
    public RoomController controller;
    public Door032Controller doorController;


	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
    public void Click()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null && activeItem.gameObject.name.Equals("Axe"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);

                foreach ( GameObject dragItem in doorController.items)
                {
                      // foreach gives each iteration its own variable, so each callback
                      // deactivates the item it faded.
                      LeanTween.alpha(dragItem, 0f, 0.5f).setOnComplete(() =>
                        {
                            dragItem.SetActive(false);
                        });                    
                }

                this.gameObject.GetComponent<tk2dSprite>().SetSprite("WireBroken");
                gameObject.transform.localPosition = new Vector3(-1.2f, 0.65f, 0);

                controller.OpenDoor();
                // The stored highest room only ever rises. For example, a saved 40 is left alone
                // and a saved 30 becomes 33.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 33)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 33);
                }
                PlayerPrefs.SetInt("Room033State", 1);
                PlayerPrefs.Save();
            }
        }     

    }
}
