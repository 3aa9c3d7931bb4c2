/*
 * Handles taps on a shield that blocks a closed door. Using the active inventory item named "Key"
 * consumes the key, fades this shield out and fades in the opened shield. After that, a tap with
 * any other item or with none opens the door and saves progress to PlayerPrefs.
 */
using UnityEngine;

public class Door098Shield : MonoBehaviour 
{
    GameManager gameManager;
    public RoomController controller;
    public GameObject openedShield;

    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenShield()
    {
        // Taps are ignored unless the door is still closed.
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();

            if (item != null && item.gameObject.name.Equals("Key"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);

                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                LeanTween.alpha(gameObject, 0, 0.6f).setOnComplete(() =>
                {
                    // The else branch checks this disabled renderer, so the door can only open
                    // once the 0.6 s fade has finished.
                    gameObject.GetComponent<Renderer>().enabled = false;
                    controller.tutorialAnimator.SetInteger("State", 5);
                });
                LeanTween.alpha(openedShield, 1, 0.5f);
            }
            else 
            {
                if (!gameObject.GetComponent<Renderer>().enabled)
                {
                    controller.tutorialAnimator.SetInteger("State", 0);

                    AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
                    controller.OpenDoor();

                    // This only ever raises the stored room ID. For example, a stored 50 becomes
                    // 99 and a stored 120 stays 120; the default is 1 when the key is unset.
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 99)
                    {
                        PlayerPrefs.SetInt("LastOpenedRoomID", 99);
                    }
                    PlayerPrefs.SetInt("Room099State", 1);
                    // Save writes the prefs to disk, so progress is kept if the app quits.
                    PlayerPrefs.Save();
                }
            }
        }
    }
}
