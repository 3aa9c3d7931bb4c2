/*
 * Uses the same hold-to-tilt trigger as Door071Tilt, but for an acceleration x at or below -0.5.
 * After more than 1.5 s of tilt, with breaks of 0.5 s or less keeping the accumulated time, it
 * rotates the object to zero and reveals the key. The tutorial state is set when the trigger fires
 * and again when the tween completes, and the component is disabled on completion.
 */
using UnityEngine;

public class Door071TiltRight : MonoBehaviour 
{
	private GameManager gameManager;

	private float timeToShake = 1.5f;
	private float elapsedTime = 0f;
	private float elapsedResetTime = 0f;

	public RoomController roomController;

	private bool isUsed = false;

	public GameObject key;

	public Door071Knife ropes;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void Update()
	{

		if(gameManager.GetActiveRoomId() == 71 && ropes.isUsed){
			if (Input.acceleration.x <= -.5f)
			{
				elapsedResetTime = 0f;
				elapsedTime += Time.deltaTime;
				if (elapsedTime > timeToShake && !isUsed)
				{
					isUsed = true;
					roomController.tutorialAnimator.SetInteger("State", 0);
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);

					LeanTween.rotateZ(gameObject, 0f, .5f).setOnComplete(() =>
					{
						roomController.tutorialAnimator.SetInteger("State", 6);
						enabled = false;
					});
					// The key appears as soon as the tween starts, not when it finishes.
					key.SetActive(true);
					
				}
			} 
			else
			{
				elapsedResetTime += Time.deltaTime;
				if (elapsedResetTime > .5f)
				{
					elapsedTime = 0f;
					elapsedResetTime = 0f;
				}
			}
		}
	}

}
