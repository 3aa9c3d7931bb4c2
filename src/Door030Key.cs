/*
 * Turns this object into a key when the player uses an inventory item named Rat on it. The rat is
 * removed, the sprite becomes Key, and the object moves and rotates over 0.8 s. When that
 * finishes, it becomes a pickable item and the tutorial moves to state 5.
 */
using UnityEngine;

public class Door030Key : MonoBehaviour {
    private GameManager gameManager;
    public RoomController controller;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void ShowKey()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null && activeItem.gameObject.name.Equals("Rat"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                gameObject.GetComponent<tk2dSprite>().SetSprite( "Key");
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);

                controller.tutorialAnimator.SetInteger("State", 0);

                // The move and the rotation run in parallel for the same 0.8 s, so when the
                // rotation completes and enables pickup, both have finished.
                LeanTween.moveLocal(gameObject, new Vector3(-1,-1.5f,-1),0.8f);
                LeanTween.rotateZ(gameObject, -60, 0.8f).setOnComplete(() =>
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
                    gameObject.GetComponent<PickedItem>().enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 5);
                    this.enabled = false;
                });
                
                
            }
        }
    }
}
