/*
 * Fits the wire when the door is closed and the active item is named WirePart. The item leaves
 * inventory and tutorial State 7 is set. The sprite becomes Wire and moves into place. The lever's
 * collider is enabled, and this object's collider and script are turned off so it happens once.
 */
using UnityEngine;

public class Door039Wire : MonoBehaviour {

	public GameObject lever;
	private GameManager gameManager;
	public RoomController controller;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void MakeWire() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null) {
				if (activeItem.gameObject.name.Equals("WirePart")) {
					AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					controller.tutorialAnimator.SetInteger("State", 7);
					gameObject.GetComponent<tk2dSprite>().SetSprite("Wire");
					// Vector2 becomes a Vector3 with z 0, so the wire's local z is reset.
					gameObject.transform.localPosition = new Vector2(1.05f, -0.03f);
					lever.GetComponent<Collider>().enabled = true;
					gameObject.GetComponent<Collider>().enabled = false;
					this.enabled = false;
				}
			}
		}
	}
}
