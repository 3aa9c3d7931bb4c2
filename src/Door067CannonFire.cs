/*
 * Runs the cannon puzzle once aiming has enabled this component. Using the Ball item loads the
 * cannon and makes the matchbox clickable; using the MatchBox afterwards fires it. Firing waits
 * half a second, then chains three tweens: the ball moves, the feather drops and the key drops.
 * Each tween starts from the previous one's completion and plays its own sound.
 */
using UnityEngine;

public class Door067CannonFire : MonoBehaviour 
{
	private GameManager gameManager;

	public RoomController controller;

	/// <summary>
	/// Set when the ball is loaded; the MatchBox branch requires it, so lighting an empty cannon
	/// does nothing.
	/// </summary>
	private bool isUsed = false;

	public GameObject ball;
	public GameObject feather;
	public GameObject key;
	public GameObject matchbox;

	void Start()
	{
		gameManager = GameManager.Instance;
	}

	public void ClickOnCannon()
	{

		// Only once the cannon is aimed: aiming enables this component.
		if (enabled && gameManager.GetDoorState () == GameManager.DoorState.Closed) {

			var item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.gameObject.name.Equals ("Ball")) {


				controller.tutorialAnimator.SetInteger("State", 4);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				matchbox.GetComponent<Collider> ().enabled = true;
				isUsed = true;
			
			} else if (item != null && item.gameObject.name.Equals ("MatchBox") && isUsed) {


				controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(gameManager.sndMatches, Camera.main.transform.position);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				// Invoke calls Shot by name after 0.5 s, so renaming Shot would stop the shot
				// without any compile error.
				Invoke("Shot", 0.5f);
			}
		}
	}

	private void Shot()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndGun, Camera.main.transform.position);

		// Every target here is a local position, so the motion is relative to each object's
		// parent.
		LeanTween.moveLocal(ball, new Vector2(-5, 2), 1).setOnComplete(() =>	
		{
			
			AudioSource.PlayClipAtPoint(gameManager.sndCrow, Camera.main.transform.position);
			LeanTween.moveLocalY(feather, -1.85f, 1.5f).setOnComplete(() =>
			{
				
				AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
				LeanTween.moveLocalY(key, -1.97f, 1).setOnComplete(() =>
				{
					
					AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
					// The key can be picked up only once it has landed.
					key.GetComponent<Collider>().enabled = true;
					controller.tutorialAnimator.SetInteger("State", 6);

				});

			});

		});
	}

}
