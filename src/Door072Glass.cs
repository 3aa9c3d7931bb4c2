/*
 * Breaks the clock glass when the CandleStick item is used on it while the door is closed. The
 * candlestick is extracted, the sprite swapped, the floor glass shown and the weight's collider
 * enabled so the weight can be picked up.
 */
using UnityEngine;

public class Door072Glass : MonoBehaviour 
{
	public RoomController controller;
	private GameManager gameManager;

	public GameObject florGlass;

	public GameObject weight;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickGlass()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) 
		{

			var item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null && item.gameObject.name.Equals("CandleStick"))
			{

				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

				AudioSource.PlayClipAtPoint(gameManager.sndGlass, Camera.main.transform.position);

				controller.tutorialAnimator.SetInteger("State", 4);

				gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenGlassClock");
				florGlass.SetActive(true);
				weight.GetComponent<Collider>().enabled = true;
				// Turning off both the collider and the component makes the glass react only once.
				GetComponent<Collider>().enabled = false;
				enabled = false;
			} 

		}
	}
}
