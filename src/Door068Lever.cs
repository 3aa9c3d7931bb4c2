/*
 * Pulls the lever on click. It snaps the lever to its down pose and turns off its collider so it
 * cannot be clicked again. The display fades out and then the glow fades in, and only after both
 * one-second fades does the door open and room 69 get recorded.
 */
using UnityEngine;

public class Door068Lever : MonoBehaviour 
{
	public RoomController controller;
	private GameManager gameManager;
	public GameObject display;
	public GameObject glow;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OnClick()
	{

		controller.tutorialAnimator.SetInteger("State", 0);
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);

		gameObject.transform.eulerAngles = new Vector3(0,0,99);
		gameObject.transform.localPosition = new Vector3(1.42f, 0.56f, -1);
		GetComponent<Collider>().enabled = false;

		
		LeanTween.alpha(display, 0f, 1).setOnComplete(() => 
		{
			LeanTween.alpha (glow, 1f, 1).setOnComplete (() => 
			{
				OpenThisDoor();
            });
        });
        
        enabled = false;
	}

	private void OpenThisDoor()
	{
		controller.OpenDoor();
		// Raises LastOpenedRoomID to 69 only when it is lower (an unset key reads as 1), then sets
		// Room069State and saves.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 69)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 69);
		}
		PlayerPrefs.SetInt("Room069State", 1);
		PlayerPrefs.Save();
	}
}
