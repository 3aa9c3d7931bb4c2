/*
 * Checks the room 8 lamp puzzle. Tutorial is called after each button press. It reads the six
 * button sprites in order, raises the tutorial animator state as each one matches the required
 * pattern, and calls OpenDoor once all six match. OpenDoor opens the room only when all six lamps
 * are active and the door is closed. It then saves room 9 as reached and turns off every button
 * collider.
 */
using UnityEngine;

public class Door008Controller : MonoBehaviour
{
    public GameObject[] lamps;
    private GameManager gameManager;
    public GameObject[] button;
    public RoomController controller;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }


    public void OpenDoor()
    {
        // Indexes 0 to 5 are read directly, so lamps and button each need at least six entries.
        if(lamps[0].activeSelf && lamps[1].activeSelf && lamps[2].activeSelf && lamps[3].activeSelf && lamps[4].activeSelf && lamps[5].activeSelf && gameManager.GetDoorState() == GameManager.DoorState.Closed )
        {
            GetComponent<RoomController>().OpenDoor();
            controller.tutorialAnimator.SetInteger("State", 0);
            // LastOpenedRoomID only ever rises. A stored 12 is left alone. A stored 5, or a
            // missing key (which reads as the default 1), becomes 9.
            if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 9) PlayerPrefs.SetInt("LastOpenedRoomID", 9);
            PlayerPrefs.SetInt("Room009State", 1);
            PlayerPrefs.Save();
            // With the colliders off, the buttons can no longer be pressed after the door opens.
            button[0].GetComponent<Collider>().enabled = false;
            button[1].GetComponent<Collider>().enabled = false;
            button[2].GetComponent<Collider>().enabled = false;
            button[3].GetComponent<Collider>().enabled = false;
            button[4].GetComponent<Collider>().enabled = false;
            button[5].GetComponent<Collider>().enabled = false;
        }
    }

    public void Tutorial()
    {
        // The pattern compares each spriteId with 9: buttons 0, 2, 4 and 5 must differ from 9, and
        // buttons 1 and 3 must equal it. Each matched step raises the state by one, from 2 up to
        // 6. At the first mismatch the state stays at the last value reached.
        if (button[0].GetComponent<tk2dSprite>().spriteId != 9)
        {
            controller.tutorialAnimator.SetInteger("State", 2);
            if (button[1].GetComponent<tk2dSprite>().spriteId == 9)
            {
                controller.tutorialAnimator.SetInteger("State", 3);
                if (button[2].GetComponent<tk2dSprite>().spriteId != 9)
                {
                    controller.tutorialAnimator.SetInteger("State", 4);
                    if (button[3].GetComponent<tk2dSprite>().spriteId == 9)
                    {
                        controller.tutorialAnimator.SetInteger("State", 5);
                        if (button[4].GetComponent<tk2dSprite>().spriteId != 9)
                        {
                            controller.tutorialAnimator.SetInteger("State", 6);
                            if (button[5].GetComponent<tk2dSprite>().spriteId != 9)
                            {
                                OpenDoor();
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // State 1 is used only when the first button already shows sprite id 9.
            controller.tutorialAnimator.SetInteger("State", 1);
        }
    }
}
