using UnityEngine;

/// <summary>
/// Rag in room 50. A 1 s still hold fades the rag out and makes the keyboard clickable.
/// </summary>
public class Door050SlideRag : MonoBehaviour
{
    //Время анимации
    public float timer = 0f;

    //bool - приложение начал работать
    public bool isBegan = false;

    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public RoomController controller;
    public GameObject keyboard;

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
                    // Lifting the finger pauses the count but keeps the timer. For example, 0.4 s
                    // plus 0.6 s reaches the 1 s threshold.
                    isBegan = false;
                }
            }

            //Если timer больше или равен 1
            if (timer >= 1f)
            {
                //...ставим анимацию вытаскивания ткани из рта,
                //говорим контроллеру, чтобы он вернул неактивную анимацию
                //(получаем доступ и извлекаем предмет из Инвентаря),
                //вопроизводим звук,
                controller.tutorialAnimator.SetInteger("State", 0);
                // The item is taken on the frame the threshold is reached. The fade ends 0.5 s
                // later.
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(() =>
                {

                    gameObject.SetActive(false);
                    // The keyboard collider is switched on only after the rag has fully faded.
                    keyboard.GetComponent<Collider>().enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 5);
                });
                // Disabling here, before the fade ends, keeps Update from starting the fade again
                // on the next frame.
                enabled = false;
            }
        }
    }
}
