/*
 * Plays the parrot's fly-away once. The parrot sprite is switched, parrot and key are
 * repositioned, and the parrot is tweened up. On completion the parrot is hidden and the cannon's
 * collider enabled, so the cannon is clickable only after the flight.
 */
using UnityEngine;

public class Door067Perrot : MonoBehaviour 
{
	public GameObject key;
	public GameObject perrot;
	public GameObject cannon;

	private bool isActive = false;

	private GameManager gameManager;

	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void PerrotFly()
	{

		// isActive turns every later call into a no-op, so the sound and tween cannot restart.
		if (!isActive) 
		{

			isActive = true;

			controller.tutorialAnimator.SetInteger("State", 2);

			AudioSource.PlayClipAtPoint(gameManager.sndCrow, Camera.main.transform.position);

			perrot.GetComponent<tk2dSprite>().SetSprite("PerrotFly");
			perrot.transform.localPosition = new Vector2(-1.2f, .68f);
			key.transform.localPosition = new Vector2 (.48f, -.8f);

			LeanTween.moveLocal (perrot, new Vector2 (1f, 4.3f), 1f).setOnComplete (() => {
				
				perrot.SetActive (false);
				cannon.GetComponent<Collider> ().enabled = true;
			});

			enabled = true;
		}

	}

}
