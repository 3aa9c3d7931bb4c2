/*
 * Floats an object up and drops it back. Start records the rest position. SetOffGravity tweens up
 * to height over timeToUp and then starts the animator; SetOnGravity stops both and returns to
 * rest in one second.
 */
using UnityEngine;

public class Door060Gravity : MonoBehaviour {
	public float timeToUp;
	public float height;
	private Vector3 position;
	public GameObject shadow;
	public Animator animator;
	public bool isUp;

	private GameManager gameManager;
	public Door060GravityButton btnController;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameManager.Instance;
		position = transform.localPosition;
	}

	public void SetOffGravity() {
		LeanTween.moveLocalY (this.gameObject, height, timeToUp).setOnComplete (() => {
			PlayAnimation();
		});
		shadow.SetActive (false);
	}

	public void SetOnGravity() {
		// Cancelling stops a rise still in progress, so its completion cannot restart the animator
		// after the drop.
		LeanTween.cancel (this.gameObject);
		animator.enabled = false;
		LeanTween.moveLocal (this.gameObject, position, 1f).setOnComplete (()=>{
			AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
			shadow.SetActive(true);
			// Only the object carrying a Door060Box checks for breaking and re-enables the gravity
			// button, which turned its own collider off.
			if (this.gameObject.GetComponent<Door060Box>() != null) {
				this.gameObject.GetComponent<Door060Box>().ControlBox();
				btnController.GetComponent<Collider>().enabled = true;
			}
		});
		if (isUp) {
			controller.tutorialAnimator.SetInteger ("State", 0);
		}
	}

	private void PlayAnimation() {
		// isUp is set only for the object named Box and is never cleared here.
		if (this.gameObject.name == "Box") {
			isUp = true;
			controller.tutorialAnimator.SetInteger ("State", 1);
		}
		animator.enabled = true;
	}
}
