/*
 * Handles the metal teapot in room 85 in two stages. Using the TeapotMetallItem while the water is
 * hidden and the hand still exists takes the item, shows this object and makes the hand clickable.
 * It also starts a one-second countdown in Update that fades in the smoke. Using the Hand item
 * takes it, turns this object into a pickable teapot with the hand sprite and picks it up after
 * 0.5 s. Clicking with no item in that same state only plays an error sound.
 */
using UnityEngine;

public class Door085TeapotMetall : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

	public GameObject water;
	public GameObject smoke;
	public GameObject hand;

	private bool isUsed = false;
	/// <summary>
	/// Countdown in seconds. It runs only while isUsed is true and goes back to 1 when it expires.
	/// </summary>
	public float time = 1f;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickTeapotMetall()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
            if (gameManager.GetInventoryController().GetActiveItem() != null
                && gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("TeapotMetallItem")
                && !water.activeSelf)
            {
                if (hand != null)
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.tutorialAnimator.SetInteger("State", 0);
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                    gameObject.GetComponent<Renderer>().enabled = true;
                    hand.GetComponent<Collider>().enabled = true;
                    isUsed = true;
                }
            } 
            else if (gameManager.GetInventoryController().GetActiveItem() != null
                && gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Hand"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
				controller.tutorialAnimator.SetInteger("State", 0);
				GetComponent<PickedItem>().enabled = true;
				gameObject.GetComponent<tk2dSprite>().SetSprite("TeapotWithHand");
				// Invoke calls Timer by name after 0.5 s, so the new sprite is shown before the
				// pick-up.
				Invoke("Timer", 0.5f);
            }
            else if (gameManager.GetInventoryController().GetActiveItem() == null && !water.activeSelf && hand != null)
            {
                AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
            }
        }
	}

	private void Timer()
	{
		gameObject.GetComponent<PickedItem>().Click();
		controller.tutorialAnimator.SetInteger("State", 3);
	}

	// Update is called once per frame
	void Update ()
	{
		if (isUsed)
		{
			time -= 1f * Time.deltaTime;
		}
		// When time reaches zero, the countdown stops and resets, and the smoke fades in once.
		if (time <= 0f)
		{
			isUsed = false;
			time = 1f;
			LeanTween.alpha(smoke, 1f, 0.5f).setOnComplete(() =>
			{
				controller.tutorialAnimator.SetInteger("State", 9);
			});
		}
	}
}
