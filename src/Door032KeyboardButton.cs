/*
 * Toggles the room's keyboard with a beep when clicked, but only while the door is still closed.
 */
using UnityEngine;

public class Door032KeyboardButton : MonoBehaviour {
    public KeyboardController keyboardController;
    private GameManager gameManager;

    // Use this for initialization
    void Start () {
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
