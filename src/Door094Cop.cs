using UnityEngine;

public class Door094Cop : MonoBehaviour
{
    /// <summary>
    /// Indexes 0 to 3 are read, so at least four entries are needed.
    /// </summary>
    public GameObject[] graffity;
    private bool isUsed;
    public GameObject hand;
    public GameObject cop;
    private GameManager gameManager;
    public RoomController controller;
	// Use this for initialization
	void Start ()
	{
	    RotateStick();
	    gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Each swing cycle takes 1.4 s. The cycle reschedules itself through Repeat until isUsed is
    /// set, and then stops after the current swing.
    /// </summary>
    private void RotateStick()
    {
        LeanTween.rotateZ(gameObject, 20f, 0.7f).setOnComplete(delegate
        {
            LeanTween.rotateZ(gameObject, -5f, 0.7f).setOnComplete(delegate
            {
                if (!isUsed)
                {
                    Repeat();
                }
            });

        });
    }

    private void Repeat()
    {
        RotateStick();
    }
    /// <summary>
    /// The tutorial state ends as 2 plus the index of the first active graffiti, for example 4 when
    /// graffiti 0 and 1 are gone and 2 remains. With all four gone it becomes 0 and the fades
    /// begin.
    /// </summary>
    public void CheckGraffity()
    {
        if (!graffity[0].activeSelf)
        {
            controller.tutorialAnimator.SetInteger("State", 3);
            if (!graffity[1].activeSelf)
            {
                controller.tutorialAnimator.SetInteger("State", 4);

                if (!graffity[2].activeSelf)
                {
                    controller.tutorialAnimator.SetInteger("State", 5);
                    if (!graffity[3].activeSelf)
                    {
                        // Stops the stick loop at the end of its current swing.
                        isUsed = true;

                        controller.tutorialAnimator.SetInteger("State", 0);
                        LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(delegate
                        {
                            gameObject.SetActive(false);
                        });
                        LeanTween.alpha(hand, 0, 0.5f).setOnComplete(delegate
                        {
                            hand.SetActive(false);
                        });
                        // Only the cop's fade callback opens the door, so the door opens once, 0.5
                        // s later.
                        LeanTween.alpha(cop, 0, 0.5f).setOnComplete(delegate
                        {
                            cop.SetActive(false);

                            OpenThisDoor();                            
                        });

                    }
                }
            }
        }
        else
        {
            controller.tutorialAnimator.SetInteger("State", 2);

        }
    }

    /// <summary>
    /// Removes whatever item is active, if any (the rag may have been deselected during the fades),
    /// then saves room 95 as unlocked without lowering a higher saved room.
    /// </summary>
    private void OpenThisDoor()
    {
        InventoryCell activeCell = gameManager.GetInventoryController().GetActiveCell();
        if (activeCell != null)
        {
            activeCell.ExtractItem(true);
        }
        controller.OpenDoor();

        // Raised to 95 only when the saved value is lower; a missing key reads as 1.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 95)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 95);
        }

        PlayerPrefs.SetInt("Room095State", 1);
        PlayerPrefs.Save();
    }
}
