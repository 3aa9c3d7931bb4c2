/*
 * Assembles the door from four fragments. A held item named FragmentN activates doorFragments[N-1]
 * and unlocks the next puzzle: Fragment1 arms the phone shake, Fragment2 makes the fan clickable,
 * Fragment3 arms the box key, and Fragment4 only shows its piece. After every call, once all four
 * pieces are active, the wrapper is hidden, the door opens and progress for room 47 is saved.
 */
using UnityEngine;

public class Door046DoorController : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	/// <summary>
	/// Needs at least four entries, indexed 0 to 3 in fragment order.
	/// </summary>
	public GameObject[] doorFragments;
	public Door046ShakePhone shake;
	public GameObject fan;
	public GameObject fragmentsWrapper;
	public Door046KeyForBox key;

	public void AddedFragment()
	{
		  
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) 
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("Fragment1"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
				 
				doorFragments[0].SetActive(true);
				shake.isActive = true;
				controller.tutorialAnimator.SetInteger("State", 4);

			}else if(item != null && item.gameObject.name.Equals("Fragment2"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);

				doorFragments[1].SetActive(true);
				fan.GetComponent<Collider>().enabled = true;
				controller.tutorialAnimator.SetInteger("State", 6);
				


			}else if(item != null && item.gameObject.name.Equals("Fragment3"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);

				doorFragments[2].SetActive(true);
				key.isActive = true;
				controller.tutorialAnimator.SetInteger("State", 8);

			}else if(item != null && item.gameObject.name.Equals("Fragment4"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
				 
				doorFragments[3].SetActive(true);
			}

		}

		// This check sits outside the closed-door test and runs on every call, whatever item is
		// held. It fires as soon as the fourth piece is placed, in whatever order the pieces
		// arrived.
		if (doorFragments[0].activeSelf && doorFragments[1].activeSelf && doorFragments[2].activeSelf && doorFragments[3].activeSelf)
		{
			fragmentsWrapper.SetActive(false);
			controller.tutorialAnimator.SetInteger("State", 0);
			controller.OpenDoor();
			// Only ever raised, with 1 as the value when unset; a stored 46 becomes 47.
			if (PlayerPrefs.GetInt("LastOpenedRoomID",1)<47)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID",47);	
			}
			PlayerPrefs.SetInt("Room047State",1);
			PlayerPrefs.Save();
		}
	}

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	

}
