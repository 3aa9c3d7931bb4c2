/*
 * A balloon that becomes visible when the active inventory item is used on it while the door is
 * closed. Holding it down inflates it by 0.01 per frame on both axes. Releasing early resets it to
 * scale 0.1 at its starting position. Once its scale reaches 1, it sets a tutorial animator state
 * chosen by object name and turns on tk2dUIDragItem so it can be dragged.
 */
using UnityEngine;

public class Door079Ballon : MonoBehaviour
{
	public RoomController controller;
	
	private GameManager gameManager;

	/// <summary>
	/// isSound blocks the press sound from replaying until Sound clears it one second later.
	/// </summary>
	private bool isInflating, isSound;
	// The first inflation starts from 0.1, the same as after an early release.
	private float scaleBallX = 0.1f, scaleBallY = 0.1f;

	private Vector3 posBall;
	
	private void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		posBall = transform.localPosition;
	}
	
	public void InflatingBall()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			PickedItem itemActive = gameManager.GetInventoryController().GetActiveItem();

			// Any active item is accepted, and its type is not checked.
			if(itemActive != null)
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				
				AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
				GetComponent<Renderer>().enabled = true;
			}
		}
	}

	public void OnDown()
	{
		if (gameObject.GetComponent<Renderer>().enabled && !isSound)
		{
			isSound = true;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
			
			isInflating = true;
			Invoke("Sound", 1f);
		}
	}

	private void Sound()
	{
		isSound = false;
	}
	
	public void OnRelease()
	{
		if (gameObject.GetComponent<Renderer>().enabled && gameObject != null)
		{
			controller.tutorialAnimator.SetInteger("State", 3);

			isInflating = false;
			gameObject.GetComponent<tk2dUIDragItem>().enabled = false;
			// Restores the position saved in Start, because dragging may have moved the balloon.
			transform.localPosition = posBall;
			transform.GetComponent<tk2dSprite>().scale = new Vector2(0.1f, 0.1f);
			scaleBallX = 0.1f;
			scaleBallY = 0.1f;
		}
	}

	private void Update()
	{
		// Growth is counted per frame, so going from 0.1 to 1 takes about 90 frames no matter how
		// fast they come.
		if (transform.GetComponent<tk2dSprite>().scale.x >= 1)
		{
			isInflating = false;
			
			// The animator state depends on the object's name: Blue gives 4, Green gives 5, and
			// any other name gives 6.
			if (gameObject.name.Equals("Blue"))
				controller.tutorialAnimator.SetInteger("State", 4);
			else if (gameObject.name.Equals("Green"))
				controller.tutorialAnimator.SetInteger("State", 5);
			else
				controller.tutorialAnimator.SetInteger("State", 6);
			
			gameObject.GetComponent<tk2dUIDragItem>().enabled = true;
			gameObject.GetComponent<tk2dUIDragItem>().ButtonDown();
		}

		if (isInflating)
		{
			scaleBallX += 0.01f;
			scaleBallY += 0.01f;
			transform.GetComponent<tk2dSprite>().scale = new Vector2(scaleBallX, scaleBallY);
		}
	}
}
