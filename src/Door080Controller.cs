/*
 * Tracks a three-step pin puzzle. Door080Pin raises switches by one on each hit and then calls
 * Checks, which lights one check mark per hit. The third hit fades out and deactivates the ball
 * and every pin, and the door opens when the ball's fade ends. A miss sets switches to 4, which
 * clears all marks, returns switches to 0 and moves every pin to local Y -0.2.
 */
using UnityEngine;
using tk2dRuntime.TileMap;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Door080Controller : MonoBehaviour
{
    public GameObject[] pins;

    public GameObject[] checks;

    public int switches;

    public GameObject ball;

    public RoomController controller;

    private GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Checks()
    {
        // switches is the number of hits so far. Values 1 to 3 light checks[0] to checks[2], so
        // checks needs at least three entries. Any value other than 1 to 4 does nothing.
        switch (switches)
        {
            case 1:
                checks[0].SetActive(true);
                break;

            case 2:
                checks[1].SetActive(true);
                break;

            case 3:
                checks[2].SetActive(true);
                controller.tutorialAnimator.SetInteger("State", 0);
                // The ball's collider is turned off before the 0.5 s fade so the ball cannot be
                // hit again while it disappears.
                ball.GetComponent<Collider>().enabled = false;
                LeanTween.alpha(ball, 0f, 0.5f).setOnComplete(() =>
                {
                    ball.SetActive(false);
                    // The door opens only from the ball's fade callback, so the ball is already
                    // hidden when it opens.
                    OpenThisDoor();
                });
                foreach (GameObject pin in pins)
                {
                    pin.GetComponent<Collider>().enabled = false;
                    LeanTween.alpha(pin, 0f, 0.5f).setOnComplete(() =>
                    {
                        pin.SetActive(false);
                    });
                }
                break;

            case 4:
                switches = 0;
                foreach (GameObject check in checks)
                {
                    check.SetActive(false);
                }
                UpAllPins();
                break;
        }
    }

    public void UpAllPins()
    {
        foreach (GameObject pin in pins)
        {
            LeanTween.moveLocalY(pin, -0.2f, 0.5f);
        }
    }

    void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            controller.OpenDoor();

            // Initially, the save file doesn't exist. Hence, the save will be saved.
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 81)
            {
                // The stored furthest room is raised to 81 but never lowered, and Room081State is
                // then set to 1.
                PlayerPrefs.SetInt("LastOpenedRoomID", 81);
            }
            PlayerPrefs.SetInt("Room081State", 1);
            PlayerPrefs.Save();

            this.enabled = false;
        }
    }
}
