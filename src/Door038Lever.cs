/*
 * Two-step lever on the safe. ClickLeverDown beeps and lowers it. ClickLeverUp raises it and
 * switches the safe to its opened sprite. It also shows the safe door and key, sets tutorial State
 * 5, and disables the lever's collider and script so it is used once.
 */
using UnityEngine;

public class Door038Lever : MonoBehaviour {

	public GameObject safeDoor;
	public GameObject key;
	public GameObject safe;
	public RoomController controller;
	private GameManager gameManager;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// MARK: - BEHAVIORS

	public void ClickLeverDown() {
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
		// Vector2 widens to Vector3 with z set to 0.
		gameObject.transform.localPosition = new Vector2(1.80f, -0.75f);
		gameObject.transform.eulerAngles = new Vector3(0, 0, 110);
	}

	public void ClickLeverUp() {
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
		gameObject.transform.localPosition = new Vector2(1.75f, 0.0f);
		gameObject.transform.eulerAngles = new Vector3(0, 0, -110);
		safe.GetComponent<tk2dSprite>().SetSprite("SafeOpened");
		safeDoor.SetActive(true);
		key.SetActive(true);
		controller.tutorialAnimator.SetInteger("State", 5);
		gameObject.GetComponent<Collider>().enabled = false;
		this.enabled = false;
	}
}
