/*
 * When clicked while the door is closed, resets the tutorial animation to state 0 and toggles the
 * room's keyboard.
 */
using UnityEngine;

public class Door033KeyboardButton : MonoBehaviour {

    public KeyboardController keyboardController;
    private GameManager gameManager;
    public RoomController controller;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Clicked()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed) 
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            keyboardController.ToggleKeyboard();
        }
    }
	
}
