/*
 * Last step of the tea chain in room 85. Using the TeatopBlue item here takes it out of the
 * inventory and fades this object in. After that, the heater and the key fade in and the key
 * becomes clickable.
 */
using UnityEngine;

public class Door085Tea : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

	public GameObject heater;
	public GameObject key;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void MakeTea()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			if (gameManager.GetInventoryController().GetActiveItem() != null && gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("TeatopBlue"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.tutorialAnimator.SetInteger("State", 0);
				// The heater is activated before its alpha tween so that the fade can be seen.
				heater.SetActive(true);
				LeanTween.alpha(gameObject, 1f, 0.5f).setOnComplete(() =>
				{
					AudioSource.PlayClipAtPoint(gameManager.sndHey, Camera.main.transform.position);
					LeanTween.alpha(heater, 1f, 0.5f);
					LeanTween.alpha(key, 1f, 0.5f).setOnComplete(() =>
					{
						// The key's collider turns on only after its fade finishes.
						key.GetComponent<Collider>().enabled = true;
						controller.tutorialAnimator.SetInteger("State", 7);
					});
				});
                // The component is disabled at once, before any of the tweens finish.
                this.enabled = false;
            }
		}
	}
}
