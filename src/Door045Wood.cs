/*
 * Runs the wood-chopping step by checking the held item's name. FullWoodItem shows both wood
 * halves and makes the axe clickable. Axe then swings the left wrapper to 90 degrees over 0.3 s,
 * and only when that finishes makes the left half clickable and advances the tutorial. Meanwhile
 * the right wrapper rotates to -70 and drops to local y -1.4 over 0.4 s. Each used item is removed
 * from the active inventory cell.
 */
using UnityEngine;

public class Door045Wood : MonoBehaviour {

	private GameManager gameManager;

	public GameObject leftWood;
	public GameObject rightWood;
	public GameObject axe;
	public GameObject leftWoodWrapper;
	public GameObject rightWoodWrapper;
	public RoomController controller;


	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

	}


	public void ClickWoodWrapper()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("FullWoodItem"))
			{
				AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);

				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

				leftWood.SetActive(true);

				rightWood.SetActive(true);
				axe.GetComponent<Collider>().enabled = true;
				controller.tutorialAnimator.SetInteger("State", 8);
			}
			else if(item != null && item.gameObject.name.Equals("Axe"))
			{
				controller.tutorialAnimator.SetInteger("State", 0);

				AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);  

				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

				// The left half is made clickable in the tween's completion callback, so it cannot
				// be picked while it is still swinging.
				LeanTween.rotateZ(leftWoodWrapper,90,0.3f).setOnComplete(()=>{
					AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);  
					leftWood.GetComponent<Collider>().enabled = true;
					controller.tutorialAnimator.SetInteger("State", 9);

				});

				// The rotate and move tweens on the right wrapper run at the same time over the
				// same 0.4 s.
				LeanTween.rotateZ(rightWoodWrapper,-70,0.4f);
				LeanTween.moveLocalY(rightWoodWrapper,-1.4f,0.4f).setOnComplete(()=>{
					AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);  
				});



			}
		}
	} 

}
