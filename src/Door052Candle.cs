using UnityEngine;

/// <summary>
/// Candle in room 52. The matchbox lights it and makes it pickable.
/// </summary>
public class Door052Candle : MonoBehaviour
{

    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public RoomController controller;
    public GameObject flame;

    //При запуске сцены...
    void Start()
    {
        //При старте любой сцены, мы должны получить доступ
        //к главному менеджеру игры (Тэг "GameManager")
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }


    public void MakeFire()
    {
        //Если состояние кнопки - состояние задачи (0 - доступно, 1 - нельзя)...
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            //...получаем доступ к предмету из инвенторя (чтобы проверить его имя)...
            PickedItem selItem = gameManager.GetInventoryController().GetActiveItem();

            //...и если кликнули на объект кликабельный, и предмет не равен NULL...
            if (selItem != null)
            {
                //...и если имя предмета равняется "MatchBox"...
                if (selItem.gameObject.name.Equals("MatchBox"))
                {
                    //извлекаем предмет из Инвентаря,
                    //вопроизводим звук,
                    //зажигаем пламя,
                    //делаем свечу подбираемой,
                    //отключаем скрипт
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    AudioSource.PlayClipAtPoint(gameManager.sndMatches, Camera.main.transform.position);
                    flame.SetActive(true);
                    // The candle's PickedItem is switched on here, so the candle becomes pickable
                    // only once lit.
                    gameObject.GetComponent<PickedItem>().enabled = true;
                    enabled = false;
                }
            }
        }
    }
}
