/*
 * Holds the last step of room 81. Each leaf calls CheckLeaves after it disappears; once no leaf is
 * active, this object's collider is turned on and the machete item is removed. OpenThisDoor then
 * opens the door if it is still closed, plays a beep and saves room 82 as reached.
 */
using UnityEngine;

public class Door081OpenThisDoor : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

	public GameObject machete;
	public GameObject[] leaves;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameManager.Instance;
	}

	public void OpenThisDoor()
	{
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            GetComponent<Collider>().enabled = false;
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
            controller.OpenDoor();

            // Progress only moves forward: a stored ID of 82 or more is kept.
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 82)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 82);
            }
            PlayerPrefs.SetInt("Room082State", 1);
            PlayerPrefs.Save();

            this.enabled = false;
        }
	}

	public void CheckLeaves()
	{
		for (int i = 0; i < leaves.Length; i++)
		{
			// Any leaf that is still active ends the check, so the collider stays off until the
			// last leaf is gone.
			if (leaves[i].activeSelf) return;
		}
		GetComponent<Collider>().enabled = true;
		// The machete is destroyed only if it has a PickedItem component. The tutorial hint
		// changes only if an animator is set.
		if (machete.GetComponent<PickedItem>())
		{
			machete.GetComponent<PickedItem>().DestroyItem();
			if (controller.tutorialAnimator != null) controller.tutorialAnimator.SetInteger("State", 5);
		}
	}
}
