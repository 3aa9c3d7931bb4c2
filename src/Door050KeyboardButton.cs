using UnityEngine;

/// <summary>
/// Keypad button in room 50. A click toggles the keyboard only while the door state is 0.
/// </summary>
public class Door050KeyboardButton : tk2dUIBaseItemControl
{
    public KeyboardController keyboardController;
    private GameManager gameManager;
    public RoomController controller;

    //При запуске сцены...
    void Start()
    {
        //При старте любой сцены, мы должны получить доступ
        //к главному менеджеру игры (Тэг "GameManager")
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// The handler is added in OnEnable and removed in OnDisable, so only one Clicked stays
    /// attached across enable cycles. Without uiItem no click arrives.
    /// </summary>
    private void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnClick += Clicked;
        }
    }

    private void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnClick -= Clicked;
        }
    }

    public void Clicked()
    {
        //Если состояние кнопки - состояние задачи (0 - доступно, 1 - нельзя)...
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            //...запускаем анимиру, воспроизводим звук и запускаем клавиатуру
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
            keyboardController.ToggleKeyboard();
        }
    }
}
