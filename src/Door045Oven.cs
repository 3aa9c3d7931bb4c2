/*
 * Runs the oven puzzle by checking the name of the held inventory item. LeftHalfWood shows the
 * left log and makes the right half clickable. RightHalfWood shows the right log and makes the
 * matchbox clickable. MatchBox lights the fire and, one second later, MakeSteam starts the
 * particles and makes the valve clickable. Each matched item is removed from the active inventory
 * cell, and each step's collider unlock is what lets the player reach the next step.
 */
using UnityEngine;

public class Door045Oven : MonoBehaviour {


	private GameManager gameManager;

	public GameObject leftWood;
	public GameObject rightWood;
	public GameObject fire;
	public GameObject matchBox;
	public GameObject rightWoodItem;
	public GameObject particles;
	public GameObject valve;
	public RoomController controller;


	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

	}

	public void Oven()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			// The three checks are separate ifs, but the item is read once before them, so only
			// the one whose name matches runs.
			if(item != null && item.gameObject.name.Equals("LeftHalfWood"))
			{

				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				leftWood.SetActive(true);

				rightWoodItem.GetComponent<Collider>().enabled = true;
				
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);  
				controller.tutorialAnimator.SetInteger("State", 10);

				
			}

			if(item != null && item.gameObject.name.Equals("RightHalfWood"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				rightWood.SetActive(true);
				
				matchBox.GetComponent<Collider>().enabled = true;

				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);  
				controller.tutorialAnimator.SetInteger("State", 12);

			}


			if(item != null && item.gameObject.name.Equals("MatchBox"))
			{
				controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(gameManager.sndMatches, Camera.main.transform.position);  

				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				fire.SetActive(true);

				// Invoke looks the method up by its name string, so renaming MakeSteam silently
				// stops the steam step.
				Invoke("MakeSteam",1);
			}
		}
	} 

	void MakeSteam()
	{	

		AudioSource.PlayClipAtPoint(gameManager.sndSnake, Camera.main.transform.position);	
		AudioSource.PlayClipAtPoint(gameManager.fireIgnite, Camera.main.transform.position);	
		particles.SetActive(true);
		// The valve becomes clickable only now, after the fire and steam, which keeps Door045Valve
		// out of reach until then.
		valve.GetComponent<Collider>().enabled = true;
		controller.tutorialAnimator.SetInteger("State", 13);

	}

}
