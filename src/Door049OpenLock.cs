using UnityEngine;

/// <summary>
/// Lock puzzle in room 49. A 2 s unbroken saw hold cuts the first lock. A hammer hit then drops the
/// second lock and fades out the bolt and the first door.
/// </summary>
public class Door049OpenLock : MonoBehaviour
{
    //Время анимации
    public float timer= 0f;

    private bool isBegan = false, isAction = false;
    public GameObject zasov, firstDoor, lock2, lock1;

    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public RoomController controller;
    private GameObject hummer;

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
        // Если состояние кнопки - состояние задачи (0 - доступно, 1 - нельзя)...
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            // ...получаем доступ к предмету из инвенторя (чтобы проверить его имя)...
            PickedItem selItem = gameManager.GetInventoryController().GetActiveItem();

            //...если кликнули на объект кликабельный, и предмет не равен NULL...
            if (selItem != null)
            {
                //...и если имя предмета равняется "Saw"...
                if (selItem.gameObject.name.Equals("Saw"))
                {
                    // This only arms the sawing hold. Update measures it.
                    isBegan = true;
                }
            }
        }
    }

    /// <summary>
    /// Hammer step on the second lock. It acts only when the door state is 0 and the selected item
    /// is named "Hummer".
    /// </summary>
    public void BlowHammer()
    {
        // Если состояние кнопки - состояние задачи (0 - доступно, 1 - нельзя)...
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            // ...получаем доступ к предмету из инвенторя (чтобы проверить его имя)...
            PickedItem selItem = gameManager.GetInventoryController().GetActiveItem();

            //...если кликнули на объект кликабельный, и предмет не равен NULL...
            if (selItem != null)
            {
                //...и если имя предмета равняется "Hummer"...
                if (selItem.gameObject.name.Equals("Hummer"))
                {
                    //извлекаем предмет,
                    //запускаем анимацию,
                    //воспроизводим звуки
                    controller.tutorialAnimator.SetInteger("State", 0);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);
                    AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);

                    //спускаем второй замок вниз,
                    //убираем прозрачность у ключа и засова, второй замок,
                    //запускаем анимацию,
                    //отключаем засов, дверь, контроллер,
                    //отключаем скрипт
                    LeanTween.moveLocalY(lock2, -1f, 1f);
                    // The tweens are chained. lock2 fades over 1 s while it slides down, then the
                    // bolt and first door fade over 0.5 s. The objects are hidden and the script
                    // is disabled only after about 1.5 s.
                    LeanTween.alpha(lock2, 0, 1f).setOnComplete(() =>
                    {
                        LeanTween.alpha(zasov, 0, 0.5f);
                        LeanTween.alpha(firstDoor, 0, 0.5f).setOnComplete(() =>
                        {
                            controller.tutorialAnimator.SetInteger("State", 6);
                            zasov.SetActive(false);
                            firstDoor.SetActive(false);
                            lock2.SetActive(false);
                            enabled = false;
                        });
                    });
                }
            }
        }
    }

    void Update()
    {
        // While room 49 reports door state 2, this hides the first door on every frame.
        if (gameManager.GetActiveRoomId() == 49 && gameManager.GetDoorState() == GameManager.DoorState.Open)
        {
            firstDoor.SetActive(false);
        }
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
                    // Sound plays the saw clip at most once per 0.9 s, however many frames the
                    // touch stays still.
                    Sound();
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    // Lifting the finger resets the timer here, so the 2 s must come from one
                    // unbroken hold.
                    isBegan = false;
                    timer = 0;
                }
            }

            //Если timer больше или равен 2...
            if (timer >= 2)
            {
                // Disarmed at once, so the cut happens once, not on every frame until the finger lifts.
                isBegan = false;
                //...мы извлекаем предмет из ячейки
                //lock2 становится активным, lock1 становится НЕ активным
                //воспроизводим звук, находим молоток, запускаем анимацию
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                // lock2 takes the place of lock1 so the hammer step has its target.
                lock2.SetActive(true);
                lock1.SetActive(false);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                // The hammer is found by its object name, so the scene object must be named
                // exactly "Hummer".
                hummer = GameObject.Find("Hummer");
                hummer.GetComponent<PickedItem>().stateOnSelect = 5;
                controller.tutorialAnimator.SetInteger("State", 2);
            }
        }
    }

    /// <summary>
    /// Reopens the sound gate that Sound closed.
    /// </summary>
    private void SoundTimer()
    {
        isAction = false;
    }

    private void Sound()
    {
        if (!isAction)
        {
            isAction = true;
            // Invoke finds the method by its name string, so renaming SoundTimer leaves the gate
            // closed for good.
            Invoke("SoundTimer", 0.9f);
            AudioSource.PlayClipAtPoint(gameManager.sndNogMetal, Camera.main.transform.position);
        }
    }
}
