using UnityEngine;

public class Door091OpenThisDoor : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
	// Use this for initialization
	void Start ()
	{
	    gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem key = gameManager.GetInventoryController().GetActiveItem();

            if (key != null && key.gameObject.name.Equals("Key"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.OpenDoor();

            // LastOpenedRoomID is raised to 92 only when the saved value is lower, so a later room
            // already saved is kept. A missing key reads as 1.
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 92)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 92);
            }

            PlayerPrefs.SetInt("Room092State", 1);
            PlayerPrefs.Save();
            }
        }
    }
}
