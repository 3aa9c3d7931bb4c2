/*
 * On start, drops the key into view. When an inventory item named Key is used here, the item is
 * removed, all listed buttons lose their colliders, and the hand tweens down. Once the hand
 * arrives, the door opens and progress to room 35 is saved.
 */
using UnityEngine;

public class Door034Key : MonoBehaviour {
    private GameManager gameManager;
    public RoomController controller;
    public GameObject hand;
    public GameObject[] buttons;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // Runs in Start, so the drop begins when the object is first active. The tutorial goes to
        // state 6 when the key lands.
        LeanTween.moveLocalY(gameObject, -2.2f, 0.4f).setOnComplete(() =>
        {
            AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
            controller.tutorialAnimator.SetInteger("State", 6);           
        });

    }

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null && activeItem.gameObject.name.Equals("Key"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                // The buttons are disabled before the hand moves, so they can no longer be
                // rotated.
                foreach(GameObject item in buttons)
                {
                    item.GetComponent<Collider>().enabled = false;
                }
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                LeanTween.moveLocalY(hand, -2.7f, 0.4f).setOnComplete(() =>
                {
                    controller.OpenDoor();
                    // The stored highest room only grows. For example, 30 becomes 35 and 36 stays
                    // 36.
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 35)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 35);
                    }
                    PlayerPrefs.SetInt("Room035State", 1);
                    PlayerPrefs.Save();
                });
            }
        }
    }
}
