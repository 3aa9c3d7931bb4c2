/*
 * Starts the generator in two steps. Using the Gas item sets isUsed, and only after that does a
 * press set isBegan, so Update starts counting pulls. On the third counted pull the generator's
 * Animator starts, the lever becomes clickable and this component disables itself.
 */
using UnityEngine;

public class Door068Generator : MonoBehaviour 
{
	public RoomController controller;

	private GameManager gameManager;
	public bool isBegan = false;
	public bool isUsed = false;
	public bool isSound = false;

	public GameObject lever;

	public int i = 0;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickOnGenerator()
	{
		if (gameManager.GetDoorState () == GameManager.DoorState.Closed)
		{

			var item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.gameObject.name.Equals ("Gas"))
			{
				controller.tutorialAnimator.SetInteger("State", 4);
				isUsed = true;
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
			} 

		}
	}

	public void OnDownButton()
	{
		if (isUsed) 
		{
			isBegan = true;
		}
	}

	void Update()
	{

		if (isBegan) 
		{
			foreach (Touch t in Input.touches)
			{
				if (t.phase == TouchPhase.Moved)
				{
					if(!isSound)
					{
						isSound=true;
						AudioSource.PlayClipAtPoint(gameManager.sndStartEngine, Camera.main.transform.position);
						// isSound is cleared only on TouchPhase.Ended, so one long drag plays the
						// sound and counts as a single pull.
						i++;
					}
				}
				else if (t.phase == TouchPhase.Ended)
				{
					// Ending a touch also clears isBegan, so each pull needs a fresh OnDownButton
					// press.
					isBegan = false;
					isSound = false;
				}
			}

			if (i == 3) 
			{
				controller.tutorialAnimator.SetInteger("State", 5);
				gameObject.GetComponent<Animator> ().enabled = true;
				// Moving i past 3 keeps the i == 3 check from matching again.
				i++;
				AudioSource.PlayClipAtPoint (gameManager.sndGenerator, Camera.main.transform.position);
				lever.GetComponent<Collider> ().enabled = true;
				enabled = false;

			} 

		}

	}

}
