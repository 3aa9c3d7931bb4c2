/*
 * When the battery item is used on the robot while the door is closed, the battery is removed from
 * the inventory and the robot's renderer is shown. One second later, Flicker turns on the
 * particles and fades the light and number through a short flicker. If any other item, or no item,
 * is active, nothing happens.
 */
using UnityEngine;
using UnityEngine.UI;
using ItemList;

public class Door097Robot : MonoBehaviour {

    public GameObject _light;
    public GameObject number;
    public GameObject particles;

    private GameManager gameManager; // GameManager game object.
    public RoomController controller; // RoomController object.

    private void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedBattery() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.gameObject.name.Equals("BatteryItem")) {
                AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<Renderer>().enabled = true;
                Invoke("Flicker", 1f);
            }
        }
    }

    /// <summary>
    /// The light rises to 0.8 over 0.5 seconds, dips to 0.7 over 0.3 seconds, and then goes to full
    /// over 0.5 seconds. Each number tween starts alongside the matching light stage, so the two
    /// flicker together.
    /// </summary>
    private void Flicker() {
        particles.SetActive(true);
        LeanTween.alpha(_light, 0.8f, 0.5f).setOnComplete(() => {
            LeanTween.alpha(_light, 0.7f, 0.3f).setOnComplete(() => {
                LeanTween.alpha(_light, 1f, 0.5f);
                LeanTween.alpha(number, 1f, 0.5f);
            });
            LeanTween.alpha(number, 0.7f, 0.3f);
        });
        LeanTween.alpha(number, 0.8f, 0.5f);
    }
}
