using UnityEngine;

/// <summary>
/// Chains in room 53. The sword fades them out and opens the door.
/// </summary>
public class Door053Cheins : MonoBehaviour
{
    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public RoomController controller;
    public GameObject particle;

    //При запуске сцены...
    void Start()
    {
        //При старте любой сцены, мы должны получить доступ
        //к главному менеджеру игры (Тэг "GameManager")
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void HitCheins()
    {
        //Если состояние кнопки - состояние задачи (0 - доступно, 1 - нельзя)...
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            //...получаем доступ к предмету из инвенторя (чтобы проверить его имя)...
            PickedItem selItem = gameManager.GetInventoryController().GetActiveItem();

            //...и если кликнули на объект кликабельный, и предмет не равен NULL...
            if (selItem != null)
            {
                //...и если имя предмета равняется "Sword"...
                if (selItem.gameObject.name.Equals("Sword"))
                {
                    //для рук запускаем анимацию
                    //говорим контроллеру, чтобы он вернул неактивную анимацию
                    //(получаем доступ и извлекаем предмет из Инвентаря),
                    //вопроизводим звук,
                    //делаем призрачными цепи,
                    //отключаем коллизию на цепях,
                    //отключаем частицы,
                    //контроллер, чтобы дверь открылась
                    //проверка комнаты,
                    //выключаем цепи,
                    //отключаем скрипт
                    controller.tutorialAnimator.SetInteger("State", 0);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
                    // Opening the door and saving progress wait for the 1 s fade to finish.
                    LeanTween.alpha(gameObject, 0, 1f).setOnComplete(() =>
                    {
                        gameObject.GetComponent<Collider>().enabled = false;
                        particle.SetActive(false);
                        controller.OpenDoor();
                        // The furthest room rises to 54 only if it is lower. Room054State 1 marks
                        // the next room as open.
                        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 54)
                        {
                            //...если меньц чем 54, ставим значение на 54
                            PlayerPrefs.SetInt("LastOpenedRoomID", 54);
                        }
                        //Ставим состояние комнаты на первую (ставим состояние комнаты на открыто (1)
                        PlayerPrefs.SetInt("Room054State", 1);
                        PlayerPrefs.Save();
                        // The chains are deactivated last, after the save.
                        gameObject.SetActive(false);
                    });
                    enabled = false;
                }
            }
        }
    }
}
