/*
 * Toggles the water in room 85 by its sprite alpha. Clicking with no active item while the water
 * is fully transparent fades it in and updates the hint. Clicking with the TeapotMetallItem while
 * the water is fully opaque sets that item's stateOnSelect to 4, deselects it, then fades the
 * water out and deactivates it.
 */
using UnityEngine;

public class Door085Water : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickWater()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			if (gameManager.GetInventoryController().GetActiveItem() != null && gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("TeapotMetallItem"))
			{
				// Only a fully opaque sprite counts, so a click during the fade-in does nothing.
				if (gameObject.GetComponent<tk2dSprite>().color.a >= 1f)
				{
					AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
					// stateOnSelect is changed while the item is still the active one, then it is
					// deselected.
					gameManager.GetInventoryController().GetActiveItem().stateOnSelect = 4;
					gameManager.GetInventoryController().GetActiveItem().Deselect();
					controller.tutorialAnimator.SetInteger("State", 3);
					LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(() =>
					{
						gameObject.SetActive(false);
					});
                    this.enabled = false;
                }
			}
			else if(gameManager.GetInventoryController().GetActiveItem() == null)
			{
				// Likewise, only a fully transparent sprite is faded in.
				if (gameObject.GetComponent<tk2dSprite>().color.a <= 0.0f)
				{
					LeanTween.alpha(gameObject, 1f, 0.5f);
					AudioSource.PlayClipAtPoint(gameManager.sndSnake, Camera.main.transform.position);
					controller.tutorialAnimator.SetInteger("State", 2);
				}
			}
		}
	}
}
