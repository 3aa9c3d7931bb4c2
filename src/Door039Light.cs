/*
 * Fits the bulb when the door is closed and the active item is named LightBulb. The item leaves
 * inventory and the bulb becomes visible. The bulb's own collider turns off and the wire item's
 * collider turns on, making the wire the next step.
 */
using UnityEngine;

public class Door039Light : MonoBehaviour {

	public GameObject wireItem;
	private GameManager gameManager;
	public RoomController controller;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// MARK: - BEHAVIORS

	public void EnableLightBulb() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null) {
				if (activeItem.gameObject.name.Equals("LightBulb")) {
					AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					controller.tutorialAnimator.SetInteger("State", 5);
					gameObject.GetComponent<Renderer>().enabled = true;
					// Only the collider is turned off here; the script itself stays enabled.
					gameObject.GetComponent<Collider>().enabled = false;
					wireItem.GetComponent<Collider>().enabled = true;
				}
			}
		}
	}
}
