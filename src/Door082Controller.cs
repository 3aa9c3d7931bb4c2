/*
 * Polls the match counter i, which Door082ChangePic raises or resets. When i is exactly 5, it sets
 * isRight, turns off every item's collider and, if the door is still closed, opens it and saves
 * room 83 as reached.
 */
using UnityEngine;

public class Door082Controller : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

	public bool isRight = false;
	private bool isActive = false;

	public GameObject[] items;

	public int i = 0;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (i == 5 && !isActive)
		{
			// isActive makes this block run only once, even though Update keeps polling i.
			isActive = true;
			// The centre picture stops on the match.
			isRight = true;
			foreach (GameObject item in items)
			{
				item.GetComponent<Collider>().enabled = false;
			}
            if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
            {
                controller.OpenDoor();

                // The stored furthest room is raised to 83 but never lowered.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 83)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 83);
                }
                PlayerPrefs.SetInt("Room083State", 1);
                PlayerPrefs.Save();

                this.enabled = false;
            }
        }
	}
}
