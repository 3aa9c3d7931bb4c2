using UnityEngine;

public class Door059Flame : MonoBehaviour {
	private GameManager gameManager;
	public RoomController controller;
	public Door059FlameController flameController;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// The extinguisher stays in the inventory here. Door059FlameController removes it once both
	/// flames are out.
	/// </summary>
	public void ExtinguisherFlame() {
		if (gameManager.GetDoorState() != GameManager.DoorState.Closed) {
			return;
		}
		
		PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
		if (pickedItem == null || !pickedItem.gameObject.name.Equals("Extinguisher")) {
			return;
		}
		AudioSource.PlayClipAtPoint(gameManager.fireIgnite, Camera.main.transform.position);
		// Turning off the collider stops a second tap during the fade from checking the flames twice.
		this.gameObject.GetComponent<Collider>().enabled = false;
		LeanTween.alpha(this.gameObject, 0f, 0.5f).setOnComplete(()=>{
			// The flame is deactivated before CheckFlame because the controller reads activeSelf.
			this.gameObject.SetActive(false);
			flameController.CheckFlame();
		});
	}
}
