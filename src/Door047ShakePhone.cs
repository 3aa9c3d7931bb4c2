/*
 * While room 47 is active, reads the accelerometer each frame and treats a magnitude of 2 or more
 * as a shake that knocks the vase over once. The vase tips to -85 degrees and falls to local y
 * -1.8 over 0.5 s. Then sounds play, the broken vase appears, this object is deactivated and
 * tutorial state 2 is set. Unlike the room-46 shake, no outside flag arms it.
 */
using UnityEngine;

public class Door047ShakePhone : MonoBehaviour {


	private GameManager gameManager;
	public RoomController controller;
	public GameObject brokenVase;
	private bool isUse = false;


	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void DropVase()
	{
		if (!isUse)
		{
			// Set before the tween starts, so further shake frames during the fall do nothing.
			isUse = true;
			controller.tutorialAnimator.SetInteger("State", 0);
			LeanTween.rotateZ(gameObject,-85,0.5f);
			LeanTween.moveLocalY(gameObject,-1.8f,0.5f).setOnComplete(()=>{
			AudioSource.PlayClipAtPoint(gameManager.sndGlass, Camera.main.transform.position);
			AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
			AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
				brokenVase.SetActive(true);
				gameObject.SetActive(false);
				controller.tutorialAnimator.SetInteger("State", 2);
				this.enabled = false;
	
			});
		}
	}
	
	void Update () {
		if (gameManager.GetActiveRoomId() == 47)
		{
			double shakeThreshold = 2;
			Vector3 acceleration = Input.acceleration;
			
			float x = acceleration.x;
			float y = acceleration.y;
			float z = acceleration.z;
			// For example, a reading of (1.8, 0.9, 0.2) gives sqrt(4.09), about 2.02, which
			// triggers the fall.
			float magnitude = Mathf.Sqrt(x * x + y * y + z * z);
			if (magnitude >= shakeThreshold)
			{
				DropVase();
			}
		}
		
	}

}
