using UnityEngine;

/// <summary>
/// Exit of room 52. The key opens the door and fades the ghost out.
/// </summary>
public class Door052OpenThisDoor : MonoBehaviour
{
    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public RoomController controller;
    public GameObject ghost;

    //При запуске сцены...
    void Start()
    {
        //При старте любой сцены, мы должны получить доступ
        //к главному менеджеру игры (Тэг "GameManager")
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenThisDoor()
    {
        //Если состояние кнопки - состояние задачи (0 - доступно, 1 - нельзя)...
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            // ...получаем доступ к предмету из инвенторя (чтобы проверить его имя)...
            PickedItem selItem = gameManager.GetInventoryController().GetActiveItem();

            //...если кликнули на объект кликабельный, и предмет не равен NULL...
            if (selItem != null)
            {
                //...и если имя предмета равняется "Key"...
                if (selItem.gameObject.name.Equals("Key"))
                {
                    //останавливаем анимиру(отключаем стрелку), нвпроизводим контроллер для открытия двери,
                    //проверяем, какие комнаты открыты
                    //отключаем призрака,
                    //и извлекаем предмет из ячейки
                    controller.tutorialAnimator.SetInteger("State", 0);
                    // The ghost fade runs on its own. The door opens and progress is saved in the
                    // same frame without waiting for it.
                    LeanTween.alpha(ghost, 0, 1f);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.OpenDoor();

                    // The furthest room rises to 53 only if it is lower. Room053State 1 marks the
                    // next room as open.
                    if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 53)
                    {
                        //...если меньц чем 53, ставим значение на 53
                        PlayerPrefs.SetInt("LastOpenedRoomID", 53);
                    }
                    //Ставим состояние комнаты на первую (ставим состояние комнаты на открыто (1)
                    PlayerPrefs.SetInt("Room053State", 1);
                    PlayerPrefs.Save();
                }
            }
        }
    }
}
