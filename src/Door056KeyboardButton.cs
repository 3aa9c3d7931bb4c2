/*
 * When tapped while the door is closed, toggles the code keyboard with a beep; unlike the room 55
 * button, it leaves the tutorial animator unchanged.
 */
using UnityEngine;

public class Door056KeyboardButton : MonoBehaviour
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
            AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
            keyboardController.ToggleKeyboard();
        }
    }
}
