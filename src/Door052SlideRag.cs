using UnityEngine;

/// <summary>
/// Rag in room 52. A 1 s still hold fades this object out, swaps it to the ghost sprite and makes
/// the matchbox clickable.
/// </summary>
public class Door052SlideRag : MonoBehaviour
{
    //Время анимации
    public float timer = 0f;

    //bool - приложение начал работать
    public bool isBegan = false;

    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public RoomController controller;
    public GameObject matchBox;

    //При запуске сцены...
    void Start()
    {
        //При старте любой сцены, мы должны получить доступ
        //к главному менеджеру игры (Тэг "GameManager")
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    //Будет взаимодействовать на событии клика по объекту...
    public void OnDownButton()
    {
        //Если состояние кнопки - состояние задачи (0 - доступно, 1 - нельзя)...
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            //...получаем доступ к предмету из инвенторя (чтобы проверить его имя)...
            PickedItem selItem = gameManager.GetInventoryController().GetActiveItem();

            //...и если кликнули на объект кликабельный, и предмет не равен NULL...
            if (selItem != null)
            {
                //...и если имя предмета равняется "Rag"...
                if (selItem.gameObject.name.Equals("Rag"))
                {
                    // This only arms the hold. Update adds up the time.
                    isBegan = true;
                }
            }
        }
    }


    void Update()
    {
        if (isBegan)
        {
            //Создаём цикл для всех касаний пользователя...
            foreach (Touch touch in Input.touches)
            {
                //Если касание продолжается...
                if (touch.phase == TouchPhase.Stationary)
                {
                    //...увеличиваем timer умноженный на реальное время старта последнего фрейма...
                    timer += 1 * Time.deltaTime;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    // Ending the touch stops the count but keeps the timer, so separate holds add
                    // up to the 1 s.
                    isBegan = false;
                }
            }

            //Если timer больше или равен 1
            if (timer >= 1f)
            {
                //...ставим анимацию вытаскивания ткани из рта,
                //ставим анимацию изменения сприта на призрачнеый,
                //ставим анимацию активации призрака,
                //включаем коллизию на коробке,
                //говорим контроллеру, чтобы он вернул неактивную анимацию
                //(получаем доступ и извлекаем предмет из Инвентаря),
                //вопроизводим звук,
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                // The sprite swaps to "Ghost" only after the fade reaches alpha 0, so the swap
                // itself is not visible.
                LeanTween.alpha(gameObject, 0, 1f).setOnComplete(() =>
                {
                    gameObject.GetComponent<tk2dSprite>().SetSprite("Ghost");
                    // The matchbox becomes clickable only when the 1 s fade is done.
                    matchBox.GetComponent<Collider>().enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 4);
                });
                // Disabling right away stops Update from restarting the fade during that 1 s.
                enabled = false;
            }
        }
    }
}
