/*
 * A draggable rock that falls back to local Y dropPositoin when released. Once the hook has been
 * used and the rock comes within 1 unit of the bucket, it swaps itself for stone and moves the
 * mechanism one step.
 */
using UnityEngine;

public class Door078Rocks : MonoBehaviour
{
	private Vector2 startPosition;
	
	private GameManager gameManager;
	
	public float dropPositoin;
	public GameObject bucket;
	public GameObject stone;
	public Door078Mechanism mechanismController;
	public Door078Hook hookController;
	
	private void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		startPosition = gameObject.transform.position;
	}

	public void OnDown ()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
	}
	
	public void OnRelease()
	{
		// The collider stays off during the fall so the rock cannot be grabbed mid-tween, and the
		// completion callback turns it back on.
		GetComponent<Collider>().enabled = false;
		// The duration is the distance from the start position divided by 3, so a rock 1.5 units
		// away falls in 0.5 s.
		LeanTween.moveLocalY(gameObject, dropPositoin, Vector2.Distance(startPosition, gameObject.transform.position) / 3f).setOnComplete(() =>
		{
			AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
			GetComponent<Collider>().enabled = true;
		});
	}

	private void Update()
	{
		if (hookController.isUsed && Vector2.Distance(transform.position, bucket.transform.position) < 1f)
		{
			// Stops any fall still running before the rock is hidden.
			LeanTween.cancel(gameObject);
			AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
			stone.SetActive(true);
			gameObject.SetActive(false);
			
			// The rock hides itself and disables the component, so it advances the mechanism at
			// most once.
			mechanismController.MoveBucked();
			
			enabled = false;
		}
	}
}
