/*
 * Lights the wall torch when the door is closed, TorchItem is active and torchFlame already shows.
 * The item is used up, this renderer and the flame appear, and the darkness fades to alpha 0 over
 * 0.5 seconds. Only after the fade does the tutorial move to state 11 and the button become
 * clickable.
 */
using UnityEngine;

public class Door073Torch : MonoBehaviour {

    private GameManager gameManager;
    public GameObject torchFlame, flame, darkness, button;
    public RoomController controller;

	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

	public void ClickTorch() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();

            if (pickedItem != null && pickedItem.name.Equals("TorchItem") && torchFlame.activeSelf)
            {
                
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndSnake, Camera.main.transform.position);
                gameObject.GetComponent<Renderer>().enabled = true;

                flame.SetActive(true);

                LeanTween.alpha(darkness, 0, 0.5f).setOnComplete(()=> {
                    controller.tutorialAnimator.SetInteger("State", 11);
                    button.GetComponent<Collider>().enabled = true;
                });

                // The component is disabled right away, while LeanTween still runs the fade and
                // its callback.
                this.enabled = false;
            }
        }
    }
}
