using UnityEngine;

/// <summary>
/// Placing the lit candle here shows the ghost and lowers the picture.
/// </summary>
public class Door052CandlePlase : MonoBehaviour
{

    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public RoomController controller;
    public GameObject ghost, picture, candle;

    //При запуске сцены...
    void Start()
    {
        //При старте любой сцены, мы должны получить доступ
        //к главному менеджеру игры (Тэг "GameManager")
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void PutCandle()
    {
        //Если состояние кнопки - состояние задачи (0 - доступно, 1 - нельзя)...
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {

            // ...получаем доступ к предмету из инвенторя (чтобы проверить его имя)...
            PickedItem selItem = gameManager.GetInventoryController().GetActiveItem();

            //...если кликнули на объект кликабельный, и предмет не равен NULL...
            if (selItem != null)
            {
                //...и если имя предмета равняется "Candle"...
                if (selItem.gameObject.name.Equals("Candle"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.tutorialAnimator.SetInteger("State", 0);
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
                    // The candle shown here is the object on the holder. The inventory candle is
                    // extracted first.
                    candle.SetActive(true);
                    // The ghost fades in over 0.5 s, then the picture drops over 0.5 s. Tutorial
                    // state 7 is set only after both, about 1 s later.
                    LeanTween.alpha(ghost, 1, 0.5f).setOnComplete(() =>
                    {
                        LeanTween.moveLocalY(picture, -1.3f, 0.5f).setOnComplete(() =>
                        {
                            AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
                            controller.tutorialAnimator.SetInteger("State", 7);
                        });
                    });
                    // The collider is turned off at once, before the tweens end, so the candle
                    // cannot be placed again.
                    gameObject.GetComponent<Collider>().enabled = false;
                    enabled = false;
                }
            }
        }
    }
}
