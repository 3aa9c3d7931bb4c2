/*
 * Opens or closes the keyboard with a beep when clicked, but only while the door is closed. The
 * click handler is attached on enable and detached on disable, so the button ignores clicks while
 * it is disabled.
 */
using UnityEngine;

public class Door097KeyboardButton : tk2dUIBaseItemControl {

    public KeyboardController keyboardController;

    private GameManager gameManager; // GameManager game object.
    public RoomController controller; // RoomController object.

    private void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    private void OnEnable() {
        if (uiItem) {
            uiItem.OnClick += Clicked;
        }
    }

    private void OnDisable() {
        if (uiItem) {
            uiItem.OnClick -= Clicked;
        }
    }

    /// <summary>
    /// ToggleKeyboard flips the keyboard's state, so a second click while the door is still closed
    /// hides it again.
    /// </summary>
    public void Clicked() {

        // Open keyboard.
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
            AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
            keyboardController.ToggleKeyboard();
        }
    }

}
