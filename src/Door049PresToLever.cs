using UnityEngine;

public class Door049PresToLever : MonoBehaviour
{
    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public RoomController controller;

    //При старте любой сцены, мы должны получить доступ
    //к главному менеджеру игры (Тэг "GameManager")
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Turns the lever 180 degrees over 1 s and opens the door only when the turn ends.
    /// </summary>
    public void ClickLever()
    {
        //запускаем анимиру, воспроизводим звук, вращаем рычаг
        controller.tutorialAnimator.SetInteger("State", 0);
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
        LeanTween.rotateZ(gameObject, 180, 1f).setOnComplete(() =>
        {
            OpenThisDoor();
        });
    }

    public void OpenThisDoor()
    {
        //останавливаем анимиру(отключаем стрелку), нвпроизводим контроллер для открытия двери,
        //проверяем, какие комнаты открыты...
        controller.tutorialAnimator.SetInteger("State", 0);
        controller.OpenDoor();
        // The saved furthest room rises to 50 and never drops, so replaying an earlier room keeps
        // later progress. It is read as 1 if the key is unset.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 50)
        {
            //...если меньц чем 50, ставим значение на 50
            PlayerPrefs.SetInt("LastOpenedRoomID", 50);
        }
        //Ставим состояние комнаты на первую (ставим состояние комнаты на открыто (1)
        PlayerPrefs.SetInt("Room050State", 1);
        // Writes the preferences now rather than waiting for the app to quit.
        PlayerPrefs.Save();
    }
}
