/*
 * Unlocks the door when an inventory item named Key is used on this lock. The key leaves the
 * inventory and the lock fades out over half a second. Only after the fade does the door open,
 * progress to room 32 get saved and the lock object get deactivated.
 */
using UnityEngine;

public class Door031Lock : MonoBehaviour {
    public RoomController controller;
    private GameManager gameManager;

	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null && activeItem.gameObject.name.Equals("Key"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                controller.tutorialAnimator.SetInteger("State", 0);
                LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(() =>
                {
                    // Opening and saving wait for the fade, so the lock has vanished before the
                    // door moves.
                    controller.OpenDoor();
                    // The stored room is never lowered. A missing entry reads as 1 and becomes 32.
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 32)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 32);
                    }

                    PlayerPrefs.SetInt("Room032State", 1);
                    PlayerPrefs.Save();
                    gameObject.SetActive(false);
                    this.enabled = false;
                }); 
            }
        }
    }
}
