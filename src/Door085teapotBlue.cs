/*
 * Responds to the TeapotMetall item on the blue teapot in room 85. While the door is closed, it
 * plays a sound, takes the item out of the inventory and fades in the smoke. When the smoke has
 * faded in, this teapot becomes pickable and the tutorial hint updates.
 */
using UnityEngine;

public class Door085teapotBlue : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

	public GameObject smoke;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickTeapotBlue()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {  
            if (gameManager.GetInventoryController().GetActiveItem() != null
                && gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("TeapotMetall"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndSnake, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 0);
                LeanTween.alpha(smoke, 1f, 0.5f).setOnComplete(() =>
                {
                    GetComponent<PickedItem>().enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 5);
                });
                // The component is disabled at once, while PickedItem is enabled only when the
                // smoke fade ends.
                this.enabled = false;
            }
		}
	}
}
