/*
 * When tapped while the door is closed, toggles the code keyboard with a beep and resets the
 * tutorial animator to state 0.
 */
using UnityEngine;

public class Door055KeyboardButton : MonoBehaviour {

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
        // Once the door is no longer closed, taps do nothing.
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
            controller.tutorialAnimator.SetInteger("State", 0);
            keyboardController.ToggleKeyboard();
        }
    }
}
