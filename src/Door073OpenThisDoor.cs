/*
 * With the door closed, clears the tutorial state, opens the door through RoomController and
 * records progress. LastOpenedRoomID is raised to 74 but never lowered, and it is read as 1 when
 * absent. Room074State is set to 1 and then saved.
 */
using UnityEngine;

public class Door073OpenThisDoor : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;



    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            controller.OpenDoor();

            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 74)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 74);
            }

            PlayerPrefs.SetInt("Room074State", 1);
            PlayerPrefs.Save();
        }
    }
}
