/*
 * While room 42 is active, waits for a shake whose acceleration magnitude reaches 2, then drops
 * the icicle. The icicle tweens down, and on arrival it plays the break sounds, hides itself and
 * shows the bottom icicle piece.
 */
using UnityEngine;

public class Door042ShakePhone : MonoBehaviour
{
	private GameManager gameManager;
	public RoomController controller;
	public GameObject icicleBottom;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	private void DropIcicle() {
		controller.tutorialAnimator.SetInteger ("State", 0);
		LeanTween.moveLocalY(gameObject, -1.9f, 0.5f).setOnComplete( delegate {  
			AudioSource.PlayClipAtPoint(gameManager.sndGlass, Camera.main.transform.position);
			AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
			AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
			gameObject.SetActive(false);
			icicleBottom.SetActive(true);
			controller.tutorialAnimator.SetInteger ("State", 2);
		});
	}
	
	// Update is called once per frame
	void Update () {
		if (gameManager.GetActiveRoomId() == 42) {
			double moveThreshold = 2;
			
			float x = Input.acceleration.x;
			float y = Input.acceleration.y;
			float z = Input.acceleration.z;
			
			float totalMove = Mathf.Sqrt(x * x + y * y + z * z);
			
			if (totalMove >= moveThreshold) {
				DropIcicle();
				// Disabling stops Update at once, so the drop starts only once even though the
				// tween takes half a second.
				enabled = false;
			}
		}
	}
}
