/*
 * Reveals an object in room 81 when the device is tilted. While that room is active, an
 * acceleration X of at least 0.5 held for more than 1.5 s slides the object to local X 0, turns on
 * its collider and updates the tutorial hint, and this happens only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Door081TillPhone : MonoBehaviour {

	private GameManager gameManager;

	/// <summary>
	/// elapsedTime counts time spent tilted. elapsedResetTime counts time spent not tilted, and it
	/// clears both once it passes 0.5 s.
	/// </summary>
	private float elapsedTime = 0f;
	private float elapsedResetTime = 0f;
	private float timeToShake = 1.5f;

	public RoomController roomController;

	private bool isUsed = false;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameManager.GetActiveRoomId() == 81)
		{
			if (Input.acceleration.x >= 0.5f)
			{
				elapsedResetTime = 0f;
				elapsedTime += Time.deltaTime;
				if (elapsedTime > timeToShake && !isUsed)
				{
					// isUsed is set before the 1 s slide starts, so the trigger cannot fire again
					// while the slide runs.
					isUsed = true;
					roomController.tutorialAnimator.SetInteger("State", 0);
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
					LeanTween.moveLocalX(gameObject, 0f, 1f).setOnComplete(() =>
					{
						roomController.tutorialAnimator.SetInteger("State", 2);
						gameObject.GetComponent<Collider>().enabled = true;
						this.enabled = false;
					});
				}
			}
			else
			{
				// Short dips do not lose progress. For example, tilted for 1 s, level for 0.3 s,
				// then tilted for 0.6 s more reaches 1.6 s and passes the 1.5 s mark.
				elapsedResetTime += Time.deltaTime;
				if (elapsedResetTime > 0.5f)
				{
					elapsedTime = 0f;
					elapsedResetTime = 0f;
				}
			}
		}
	}
}
