/*
 * Runs a two-step puzzle on a valve spot, and only while the door is closed. Applying the
 * "ValveItem" inventory item consumes it, shows the valve's renderer and makes mugItem clickable.
 * Applying "MugItem" afterwards deselects it, plays sndSnake, fades in penaItem and shows the mug,
 * then switches off this valve for good.
 */
using UnityEngine;

public class Door065Valve : MonoBehaviour {
    private GameManager gameManager;
    public GameObject penaItem, mugItem, mug;
    public RoomController controller;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickValve() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            // Items are matched by GameObject name, so a renamed inventory item will not trigger
            // this branch.
            if (activeItem != null && activeItem.gameObject.name.Equals("ValveItem")) {
                controller.tutorialAnimator.SetInteger("State", 4);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<Renderer>().enabled = true;
                mugItem.GetComponent<Collider>().enabled = true;
            }
            else {
                if (activeItem != null && activeItem.gameObject.name.Equals("MugItem")) {
                    // stateOnSelect is set before Deselect, so the mug item carries state 4 into
                    // its next selection.
                    mugItem.GetComponent<PickedItem>().stateOnSelect = 4;
                    controller.tutorialAnimator.SetInteger("State", 0);
                    mugItem.GetComponent<PickedItem>().Deselect();
                    AudioSource.PlayClipAtPoint(gameManager.sndSnake, Camera.main.transform.position);
                    // Tutorial state 2 is set only after the half-second fade of penaItem to full
                    // alpha completes.
                    LeanTween.alpha(penaItem, 1f, 0.5f).setOnComplete(() => {
                        controller.tutorialAnimator.SetInteger("State", 2);
                    });
                    mug.SetActive(true);
                    GetComponent<Collider>().enabled = false;
                    // Turning off both the collider and this component ends all further clicks on
                    // the valve.
                    enabled = false;
                }
            }
        }
    }
}
