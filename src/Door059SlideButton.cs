/*
 * Counts how long the player keeps sliding a finger after pressing. Once one second of movement
 * builds up, it reveals the hammer and the button and hides itself.
 */
using UnityEngine;

public class Door059SlideButton : MonoBehaviour {
	public float timer;
	public bool isBegan;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject button;
	public GameObject hummer;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDownButton() {
			isBegan = true;
	}

	// Update is called once per frame
	void Update () {
		if (isBegan) {
			// Each touch in the Moved phase adds that frame's deltaTime, so two moving fingers
			// count double. An ended touch stops counting but keeps timer, so separate swipes add
			// up; at 60 fps about 60 moving frames reach 1.
			foreach(Touch x in Input.touches) {
				if (x.phase == TouchPhase.Moved) {
					timer += 1 * Time.deltaTime;
				} else if (x.phase == TouchPhase.Ended) {
					isBegan = false;
				}
			}
			if (timer >= 1) {
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
				hummer.GetComponent<Collider>().enabled = true;
				controller.tutorialAnimator.SetInteger ("State", 5);
				button.SetActive (true);
				this.gameObject.SetActive (false);
				this.enabled = false;
			}
		}
	}
}
