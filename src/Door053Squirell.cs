using UnityEngine;

/// <summary>
/// Squirrel in room 53. Giving it the nut fills the heart and makes the sword clickable.
/// </summary>
public class Door053Squirell : MonoBehaviour
{
    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public RoomController controller;
    public GameObject heart, sword;

    //При запуске сцены...
    void Start()
    {
        //При старте любой сцены, мы должны получить доступ
        //к главному менеджеру игры (Тэг "GameManager")
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Squirell()
    {
        //Если состояние кнопки - состояние задачи (0 - доступно, 1 - нельзя)...
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            //...получаем доступ к предмету из инвенторя (чтобы проверить его имя)...
            PickedItem selItem = gameManager.GetInventoryController().GetActiveItem();

            //...и если кликнули на объект кликабельный, и предмет не равен NULL...
            if (selItem != null)
            {
                //...и если имя предмета равняется "Nut"...
                if (selItem.gameObject.name.Equals("Nut"))
                {
                    //для рук запускаем анимацию
                    //говорим контроллеру, чтобы он вернул неактивную анимацию
                    //(получаем доступ и извлекаем предмет из Инвентаря),
                    //вопроизводим звук,
                    controller.tutorialAnimator.SetInteger("State", 0);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
                    // The heart, the sword collider and the hiding all wait for the 1 s fade, so
                    // the sword cannot be clicked before it ends.
                    LeanTween.alpha(gameObject, 0, 1f).setOnComplete(() =>
                    {
                        controller.tutorialAnimator.SetInteger("State", 5);
                        AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                        heart.GetComponent<tk2dSprite>().SetSprite("FullHeart");
                        sword.GetComponent<Collider>().enabled = true;
                        // The squirrel is deactivated last, inside the fade callback.
                        gameObject.SetActive(false);
                    });
                    enabled = false;
                }
            }
        }
    }
}
