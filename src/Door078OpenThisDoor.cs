/*
 * While the door state is Closed, opens the room's door once and saves progress to PlayerPrefs.
 */
using UnityEngine;

public class Door078OpenThisDoor : MonoBehaviour
{
	public RoomController controller;

	private GameManager gameManager;

	private void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OpenThisDoor ()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			// Disabling the collider first stops further taps from opening the door again.
			GetComponent<Collider>().enabled = false;

			AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
			
			controller.OpenDoor();

			// LastOpenedRoomID only moves forward, so a saved value of 79 or more is kept.
			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 79)
				PlayerPrefs.SetInt("LastOpenedRoomID", 79);
			
			PlayerPrefs.SetInt("Room079State", 1);
			PlayerPrefs.Save();
			
			enabled = false;
		}
	}
}
