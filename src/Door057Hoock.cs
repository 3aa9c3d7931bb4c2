/*
 * Hangs a hook, then fires once the ball reaches it. MakeHoock takes the HoockItem while the door
 * is closed, shows the hook and makes the ball item clickable. Update then waits for the ball item
 * to come within 0.7 units of the visible hook.
 */
using UnityEngine;

public class Door057Hoock : MonoBehaviour {
	private GameManager gameManager;
	public RoomController controller;
	public GameObject ball;
	public GameObject ballItem;
	public GameObject chainWrapper;
	private bool isActive;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void MakeHoock() {
		if (gameManager.GetDoorState() != GameManager.DoorState.Closed) {
			return;
		}

		PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
		if (pickedItem == null || !pickedItem.gameObject.name.Equals("HoockItem")) {
			return;
		}
		gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
		AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);

		this.gameObject.GetComponent<Collider>().enabled = false;
		this.gameObject.GetComponent<Renderer>().enabled = true;
		ballItem.GetComponent<Collider>().enabled = true;
	}

	/// <summary>
	/// The renderer turns on only in MakeHoock, so nothing happens before the hook is placed.
	/// isActive and disabling the component make this run once: it swaps the loose ball item for
	/// the hung ball and enables the chain wrapper's collider.
	/// </summary>
	void Update() {
		if (!isActive && 
			!(Vector3.Distance(this.gameObject.transform.position, ballItem.transform.position) > 0.7f) && 
			this.gameObject.GetComponent<Renderer>().enabled)
		{
				isActive = true;
				if (this.gameObject.GetComponent<Renderer>().enabled) {
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
					ballItem.SetActive(false);
					ball.SetActive(true);
					chainWrapper.GetComponent<Collider>().enabled = true;
				}
				this.enabled = false;
		}
	}
}
