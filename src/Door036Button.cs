/*
 * One click slides both door halves slightly apart over 0.2 seconds. When the tween ends, it plays
 * a touch sound, enables both drag scripts and turns off this button's collider, so it cannot fire
 * again.
 */
using UnityEngine;

public class Door036Button : MonoBehaviour {

	private GameManager gameManager;
	public GameObject[] doors;
	public RoomController controller;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// MARK: - BEHAVIORS

	public void Click() {
		controller.tutorialAnimator.SetInteger("State", 2);
		AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
		LeanTween.moveLocalX(doors[0], -0.7f, 0.2f);
		// Only the right half's tween carries the completion callback. Both tweens last the same
		// 0.2 seconds, so they finish together.
		LeanTween.moveLocalX(doors[1], 0.65f, 0.2f).setOnComplete( () => {
			AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
			doors[0].GetComponent<Door036LeftDoor>().enabled = true;
			doors[1].GetComponent<Door036RightDoor>().enabled = true;
			gameObject.GetComponent<Collider>().enabled = false;
		});
	}
}
