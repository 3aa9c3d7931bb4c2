/*
 * Toggles the keypad when this tk2d UI button is clicked while the door is closed, playing a sound
 * and resetting the tutorial animator to state 0. The click handler is attached in OnEnable and
 * detached in OnDisable, so a disabled button ignores clicks.
 */
using UnityEngine;

public class Door025KeyboardButton : tk2dUIBaseItemControl
{
    public KeyboardController keyboardController;
    GameManager gameManager;
    public RoomController controller;

    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        // Register our callback so it gets called when the UI item is clicked / pressed
        if (uiItem)
        {
            // Pairs with the removal in OnDisable so repeated enable cycles do not stack handlers.
            uiItem.OnClick += Clicked;
        }
        
    }

    void OnDisable()
    {
        // Remove the callback
        if (uiItem)
        {
            uiItem.OnClick -= Clicked;
        }
    }
    #endregion

    #region Methods
    public void Clicked()
    {
        if(gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
            keyboardController.ToggleKeyboard();
            controller.tutorialAnimator.SetInteger("State", 0);
        }
    }
    #endregion
}
