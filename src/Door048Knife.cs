using UnityEngine;

/// <summary>
/// Knife puzzle: once the knife is applied, a still hold first shows the cut and then breaks the
/// picture to reveal the key.
/// </summary>
public class Door048Knife : MonoBehaviour
{
    //Время анимации
    public float timer = 0f;

    //bool - приложение начал работать
    public bool isBegan = false;

    //Булевые значения для ячейки
    public bool isActive = false;
    public bool isActive2 = false;

    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public RoomController controller;
    public GameObject cut;
    public GameObject key;

    //При запуске сцены...
    private void Start()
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
                //...и если имя предмета равняется "Knife"...
                if (selItem.gameObject.name.Equals("Knife"))
                {
                    // This only arms the hold. Update adds up the time while a touch stays still.
                    isBegan = true;
                }
            }
        }
    }


    void Update()
    {
        // Every still touch adds the frame time, so two still fingers count each frame twice.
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
                } else if (touch.phase == TouchPhase.Ended)
                {
                    // Lifting the finger stops the count but keeps the timer, so short holds add
                    // up. For example, 0.5 s plus 1.0 s reaches the 1.5 s step.
                    isBegan = false;
                }
            }

            //Если timer больше или равен 0.7
            if (timer >= .7f && timer < 1f)
            {
                //Только один раз делаем это действие...
                if (!isActive)
                {
                    //...ставим isActive = true,
                    //включаем разрез...
                    isActive = true;
                    // The cut shows once, when the held time is between 0.7 and 1 s. isActive
                    // stops later frames from repeating it. At 1.2 s neither branch runs.
                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                    cut.SetActive(true);
                }
            //Если timer больше или равен 1.5
            } else if (timer >= 1.5f)
            {
                //Только один раз делаем это действие...
                if (!isActive2)
                {
                    //...ставим анимацию резанья для рук,
                    //говорим контроллеру, чтобы он вернул неактивную анимацию
                    //(получаем доступ и извлекаем предмет из Инвентаря),
                    //вопроизводим звук,
                    //меняем спрайт заднего фона,
                    //отключаем разрез,
                    //включаем ключ,
                    //отключаем коллизию на заднем фоне,
                    //отключаем скрипт
                    isActive2 = true;
                    // The final step runs once at 1.5 s or more. It turns off the collider and
                    // this script so that no later clicks or frames reach it.
                    controller.tutorialAnimator.SetInteger("State", 4);
                    AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenPicture");
                    cut.SetActive(false);
                    key.SetActive(true);
                    gameObject.GetComponent<Collider>().enabled = false;
                    enabled = false;
                }
            }
        }
    }
}
