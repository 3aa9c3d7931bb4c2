using UnityEngine;

/// <summary>
/// Box in room 49. Hitting it with the hammer breaks it and reveals the saw.
/// </summary>
public class Door049TapToBox : MonoBehaviour
{
    //Подключение скрипта GameManager и контроллеров
    private GameManager gameManager;
    public GameObject saw, boxFirstPlan;
    private GameObject inventoryCell;

    //При старте любой сцены, мы должны получить доступ
    //к главному менеджеру игры (Тэг "GameManager")
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void BrokenBox()
    {
        //ищем ячейку инвентаря
        inventoryCell = GameObject.FindGameObjectWithTag("Cell1");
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
                    //воспроизводим звук,
                    //снимаем выделение с ячейки, меняем спрайт и активируем ящик впереди,
                    //активируем пилу,отключаем коллайдер, скрипт на ящике
                    AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);
                    // The hammer is only deselected here, not extracted, so it stays available for
                    // the lock.
                    inventoryCell.GetComponent<InventoryCell>().SetAsDeselected();
                    gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenBoxBottom");
                    boxFirstPlan.SetActive(true);
                    saw.SetActive(true);
                    // Turning off the collider stops further clicks on the broken box.
                    gameObject.GetComponent<Collider>().enabled = false;
                    enabled = false;
                }
            }
        }
    }
}
