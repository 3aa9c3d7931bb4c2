/*
 * Toggles the code keyboard on click while the door is closed, and resets the tutorial animator to
 * state 0 at the same moment. Both actions are skipped once the door is no longer closed.
 */
using UnityEngine;

public class Door013KeyboardButton : MonoBehaviour
{

    public KeyboardController keyboardController;
    private GameManager gameManager;
    public RoomController controller;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Clicked()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            keyboardController.ToggleKeyboard();
            controller.tutorialAnimator.SetInteger("State", 0);
        }
    }


}
