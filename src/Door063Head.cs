/*
 * Finishes room 63 when the HatItem is used on the head while the door is closed. The hat is
 * consumed and shown, the head and paw animators start, and the sound object is activated.
 * OpenThisDoor follows two seconds later and records room 64 as reached.
 */
using UnityEngine;

public class Door063Head : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public Animator headAnimator;
    public Animator pawAnimator;
    public GameObject sound;

    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	

    public void MakeHat()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("HatItem"))
                {
                    controller.tutorialAnimator.SetInteger("State", 0);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    this.gameObject.GetComponent<Renderer>().enabled = true;
                    headAnimator.enabled = true;
                    pawAnimator.enabled = true;
                    sound.SetActive(true);
                    // Invoke finds the method by its string name, so renaming OpenThisDoor
                    // silently stops the door from opening. Disabling this component on the next
                    // line does not cancel the pending call.
                    Invoke("OpenThisDoor", 2);
                    this.enabled = false;
                }
            }
        }
    }

    void OpenThisDoor()
    {
        controller.OpenDoor();
        // The saved room only rises, here to 64; a higher saved value is left untouched.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 64)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 64);
        }
        PlayerPrefs.SetInt("Room064State", 1);
        PlayerPrefs.Save();
    }

}
