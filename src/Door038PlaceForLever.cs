/*
 * A socket that accepts the active inventory item named LeverItem while the door is closed. It
 * takes the item out, shows the lever, and turns off its own collider and script so it works only
 * once.
 */
using UnityEngine;

public class Door038PlaceForLever : MonoBehaviour {

	private GameManager gameManager;
	public GameObject lever;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// MARK: - BEHAVIORS
	public void MakeLever() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null) {
				if (activeItem.gameObject.name.Equals("LeverItem")) {
					AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					lever.SetActive(true);
					gameObject.GetComponent<Collider>().enabled = false;
					this.enabled = false;
				}
			}
		}
	}
}
