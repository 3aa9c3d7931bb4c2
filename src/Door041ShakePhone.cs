/*
 * Watches the accelerometer while room 41 is active and, on the first strong enough shake, lays
 * the cart down. It swaps in the lying sprite, moves the cart, enables the plank and shows the
 * plank head.
 */
using UnityEngine;

public class Door041ShakePhone : MonoBehaviour 
{
	private GameManager gameManager;
	public RoomController controller;
	public GameObject plankHead;
	public GameObject plank;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	private void DropCart() {
		AudioSource.PlayClipAtPoint (gameManager.sndTick, Camera.main.transform.position);
		gameObject.GetComponent<tk2dSprite>().SetSprite("LyingCart");
		gameObject.transform.localPosition = new Vector2 (0.7f, -2.3f);
		plank.GetComponent<Collider>().enabled = true;
		plankHead.SetActive (true);
		controller.tutorialAnimator.SetInteger ("State", 2);
	}

	// Update is called once per frame
	void Update () {
		if (gameManager.GetActiveRoomId() == 41) {
			double moveThreshold = 2;
			
			float x = Input.acceleration.x;
			float y = Input.acceleration.y;
			float z = Input.acceleration.z;
			
			// Magnitude is in units of g: a phone at rest reads about 1, so the threshold of 2
			// needs a sharp shake.
			float totalMove = Mathf.Sqrt(x * x + y * y + z * z);
			
			if (totalMove >= moveThreshold) {
				DropCart();
				enabled = false;
			}
		}
	}
}
