/*
 * Toggles the code keyboard when clicked, but only while the game manager reports the door as
 * closed.
 */
using UnityEngine;

public class Door012KeyboardButton : MonoBehaviour {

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
            keyboardController.ToggleKeyboard();
        }
    }
}
