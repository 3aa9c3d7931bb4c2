/*
 * While the door state is Closed, turns the lever to -150 degrees and, after that, opens the door
 * and saves progress.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class Door079Lever : MonoBehaviour
{
	public RoomController controller;

	private GameManager gameManager;

	private void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			// The collider is disabled at once so repeated taps during the rotation do nothing.
			GetComponent<Collider>().enabled = false;

			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
			
			controller.tutorialAnimator.SetInteger("State", 0);

			// Opening the door and saving wait until the 0.5 s rotation ends.
			LeanTween.rotateZ(gameObject, -150f, 0.5f).setOnComplete(() =>
			{
				controller.OpenDoor();

				// LastOpenedRoomID is only raised, never lowered.
				if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 80)
					PlayerPrefs.SetInt("LastOpenedRoomID", 80);
				
				PlayerPrefs.SetInt("Room080State", 1);
				PlayerPrefs.Save();
				
				enabled = false;
			});
		}
	}
}
