/*
 * Rotates the object back to zero once the device has been held at an acceleration x of at least
 * 0.5 for more than 1.5 s. This happens only while room 71 is active and its rope is cut. isUsed
 * makes the trigger fire once, and the tween's completion disables the component.
 */
using UnityEngine;

public class Door071Tilt : MonoBehaviour 
{
	private GameManager gameManager;

	private float timeToShake = 1.5f;
	private float elapsedTime = 0f;
	private float elapsedResetTime = 0f;

	private bool isUsed = false;

	public Door071Knife ropes;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void Update()
	{

		if(gameManager.GetActiveRoomId() == 71 && ropes.isUsed){
			if (Input.acceleration.x >= .5f)
			{
				elapsedResetTime = 0f;
				elapsedTime += Time.deltaTime;
				if (elapsedTime > timeToShake && !isUsed)
				{
					isUsed = true;
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);

					LeanTween.rotateZ(gameObject, 0f, .5f).setOnComplete(() =>
					{
						enabled = false;
					});
					
					
				}
			} 
			else
			{
				elapsedResetTime += Time.deltaTime;
				// Breaks of 0.5 s or less keep the accumulated time. For example, 1.0 s tilted,
				// 0.3 s level and then 0.6 s tilted reach 1.6 s and trigger; a 0.6 s break resets
				// the count to 0.
				if (elapsedResetTime > .5f)
				{
					elapsedTime = 0f;
					elapsedResetTime = 0f;
				}
			}
		}
	}

}
