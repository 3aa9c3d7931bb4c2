using UnityEngine;

public class Door092KeyboardButton : tk2dUIBaseItemControl
{
    public KeyboardController keyboardController;
    private GameManager gameManager;
    public RoomController controller;

    void Start()
    {
        gameManager = GameManager.Instance;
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

    
    /// <summary>
    /// Toggles the code keyboard only while door state is 0, so clicks after the door opens do
    /// nothing.
    /// </summary>
    public void Clicked()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
            keyboardController.ToggleKeyboard();
        }
    }
}
