/*
 * While room 46 is active, reads the accelerometer each frame and treats a magnitude of 2 or more
 * as a shake. DropFragment acts only after Door046DoorController sets isActive. It drops the
 * fragment to local y -2.7 over 0.5 s, then makes it clickable, sets tutorial state 5 and disables
 * this component.
 */
using UnityEngine;

public class Door046ShakePhone : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public GameObject fragmentOnLighter;
	public bool isActive = false;

	// Use this for initialization
	void Start () {
	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void DropFragment()
	{

		if (isActive)
		{
			// Cleared at once, so the shake frames that follow do not start more tweens while the
			// fragment is still falling.
			isActive = false;
			controller.tutorialAnimator.SetInteger("State", 0);
			LeanTween.moveLocalY(fragmentOnLighter,-2.7f,0.5f).setOnComplete(()=>{
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
		        AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
				fragmentOnLighter.GetComponent<Collider>().enabled = true;
				controller.tutorialAnimator.SetInteger("State", 5);
				this.enabled = false;
			});
		}
	}

	void Update () {
		if (gameManager.GetActiveRoomId() == 46)
		{
					double shakeThreshold = 2;
					Vector3 acceleration = Input.acceleration;
					
					float x = acceleration.x;
					float y = acceleration.y;
					float z = acceleration.z;
					// For example, a reading of (1.5, 1.2, 0.5) gives sqrt(3.94), about 1.98,
					// which is just under the threshold and does not trigger.
					float magnitude = Mathf.Sqrt(x * x + y * y + z * z);
					if (magnitude >= shakeThreshold)
					{
						DropFragment();
					}
		}


	}
}
