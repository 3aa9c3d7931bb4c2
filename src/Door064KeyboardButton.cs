/*
 * Toggles the on-screen keyboard with a beep when this tk2d UI item is clicked while the door is
 * still closed.
 */
using UnityEngine;

public class Door064KeyboardButton : tk2dUIBaseItemControl
{
    public KeyboardController keyboardController;
    private GameManager gameManager;
    public RoomController controller;

    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps one Clicked handler attached across
    /// enable cycles; without an assigned uiItem nothing is wired.
    /// </summary>
    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnClick += Clicked;
        }
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnClick -= Clicked;
        }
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
