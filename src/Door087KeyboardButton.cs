/*
 * Toggles the on-screen keyboard with a beep when this tk2d UI item is clicked, but only while the
 * door is still closed. The click handler is attached in OnEnable and detached in OnDisable, so a
 * disabled button gets no clicks.
 */
using UnityEngine;

public class Door087KeyboardButton : tk2dUIBaseItemControl
{
    public KeyboardController keyboardController;
    private GameManager gameManager;
    public RoomController controller;
    
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
    }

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
            AudioSource.PlayClipAtPoint(gameManager.sndBeep2,Camera.main.transform.position);
            keyboardController.ToggleKeyboard();
        }
    }
}
