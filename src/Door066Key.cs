/*
 * Zooms in on a key. Clicking it with "Loupe" active while the door is closed deselects the loupe
 * and tweens zoomedKey into view at full scale with its collider on. The next AnyAreaClick shrinks
 * it away, sets tutorial state 5 and sets isActive on Door066Button, which starts that button's
 * barrel hints.
 */
using UnityEngine;

public class Door066Key : MonoBehaviour {
    public GameObject zoomedKey;
    public RoomController controller;
    public Door066Button btnController;
    private bool isUsed;
    private GameManager gameManager;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickOnKey() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
       
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null && activeItem.gameObject.name.Equals("Loupe")) {
                // isUsed stops a second zoom while the key is already shown.
                if (!isUsed) {
                    controller.tutorialAnimator.SetInteger("State", 0);
                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                    isUsed = true;
                    activeItem.Deselect();
                    LeanTween.moveLocal(zoomedKey, new Vector3(0.3f, -0.75f, -3.0f), 0.5f);
                    LeanTween.scale(zoomedKey, new Vector2(1f, 1f), 0.5f);
                    zoomedKey.GetComponent<Collider>().enabled = true;
                }
            }
        }
    }

    public void AnyAreaClick() {
        if (isUsed) {
            btnController.isActive = true;
            controller.tutorialAnimator.SetInteger("State", 5);
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            LeanTween.moveLocal(zoomedKey, new Vector3(1.4f, -2.3f, -3.0f), 0.5f);
            LeanTween.scale(zoomedKey, new Vector2(0.0f, 0.0f), 0.5f).setOnComplete(() => {
                // isUsed clears only when the half-second shrink finishes, so until then
                // ClickOnKey stays blocked and AnyAreaClick can run again.
                isUsed = false;
            });
            // The collider turns off at once, not after the tween, so the shrinking key no longer
            // takes clicks.
            zoomedKey.GetComponent<Collider>().enabled = false;
        }
    }
}
