using UnityEngine;

public class Door095Heck : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject lever;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void TakeTicket()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem ticket = gameManager.GetInventoryController().GetActiveItem();

            if (ticket != null && ticket.gameObject.name.Equals("TicketInPuncher"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);

                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                // The item leaves the inventory at once, before the fade starts.
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(delegate
                {
                    gameObject.SetActive(false);
                    // The door opens and progress is saved only when the fade has finished.
                    controller.OpenDoor();
                    LeanTween.alpha(lever, 0f, 0.5f);
                    
                    // Raised to 96 only when the saved value is lower; a missing key reads as 1.
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 96)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 96);
                    }

                    PlayerPrefs.SetInt("Room096State", 1);
                    PlayerPrefs.Save();
                });
            }
        }
    }
}
