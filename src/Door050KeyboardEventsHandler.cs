using UnityEngine;

/// <summary>
/// Opens the room 50 door when the keyboard reports a valid value.
/// </summary>
public class Door050KeyboardEventsHandler : MonoBehaviour
{
    // A reference to keyboardController script was added.
    public KeyboardController keyboardController;

    // Here OnEnable method and not Start method is used, because
    // we should hook up to keyboard events just after it gets initialized.
    private void OnEnable()
    {
        if (keyboardController)
        {
            keyboardController.OnValidValueEntered += ValidValueEntered;
        }
    }

    private void OnDisable()
    {
        if (keyboardController)
        {
            keyboardController.OnValidValueEntered -= ValidValueEntered;
        }
    }

    // This method is called when a valid value is entered.
    public void ValidValueEntered()
    {
        //запускаем контроллер на открытие двери и отключаем клавиатуру
        gameObject.GetComponent<RoomController>().OpenDoor();
        // RoomController must sit on this same GameObject, because it is looked up only when a
        // value is entered.
        keyboardController.ToggleKeyboard();
        // The furthest room rises to 51 only if it is lower. Room051State 1 marks the next room as
        // open.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 51)
        {
            //..если открытая комната меньше чем 51, ставим значение на 51
            PlayerPrefs.SetInt("LastOpenedRoomID", 51);
        }
        //Ставим состояние комнаты на первую (ставим состояние комнаты на открыто (1)
        PlayerPrefs.SetInt("Room051State", 1);
        PlayerPrefs.Save();
    }
}
