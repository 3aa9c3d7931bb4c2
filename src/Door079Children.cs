/*
 * Waits until ball comes within 1 unit. It then plays laughter, fades itself and shadow over 0.5
 * s, hides the ball, and, when the fade ends, deactivates itself and sets the tutorial animator to
 * state.
 */
using UnityEngine;

public class Door079Children : MonoBehaviour
{
	public GameObject ball;
	public GameObject ballItem;
	public GameObject newBall;
	public GameObject shadow;

	/// <summary>
	/// isActive keeps the trigger from running twice, since Update keeps running during the fade.
	/// </summary>
	private bool isActive;

	public RoomController controller;
	
	private GameManager gameManager;
	
	public int state;

	private void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	private void Update()
	{
		if (!isActive && (Vector3.Distance(transform.position, ball.transform.position) < 1))
		{
			isActive = true;
			
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(gameManager.sndLaughter, Camera.main.transform.position);
			
			LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(() =>
			{
				gameObject.SetActive(false);
				controller.tutorialAnimator.SetInteger("State", state);
			});

			LeanTween.alpha(shadow, 0, 0.5f);
			ball.SetActive(false);

			// Both objects must be assigned; if either is missing, no replacement is shown.
			if(ballItem != null && newBall != null)
			{
				ballItem.SetActive(true);
				newBall.SetActive(true);
			}
		}
	}
}
