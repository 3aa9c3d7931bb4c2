/*
 * Runs the crow puzzle on a closed door. Throwing the active "Stone" item swaps the crow for a
 * flying copy, and a jewel drops soon after and becomes clickable once it lands. Any other tap
 * while the door is closed only plays the crow sound. The throw's completion callback schedules
 * DropJewel, which disables this component at its end.
 */
using UnityEngine;

public class Door099Crow : MonoBehaviour
{
    GameManager gameManager;
    public RoomController controller;
    public GameObject flyingCrow;
    public GameObject jewel;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
	public void TouchCrow()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem stone = gameManager.GetInventoryController().GetActiveItem();

            if (stone != null && stone.gameObject.name.Equals("Stone"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);

                stone.Deselect();
                // This move and the rotateZ below both last 0.5 s, so the stone spins while flying
                // to a fixed world position. The inventory cleanup and the crow swap wait until it
                // arrives.
                LeanTween.move(stone.gameObject, new Vector3(1.1f, 1.1f, -2.0f), 0.5f).setOnComplete(() =>
                {
                    gameManager.GetInventoryController().CleanUp();
                    AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);

                    gameObject.SetActive(false);
                    flyingCrow.SetActive(true);
                    LeanTween.moveLocal(flyingCrow, new Vector3(-3.2f, 3.0f, -1.0f), 2.0f).setOnComplete(() =>
                    {
                        flyingCrow.SetActive(false);
                    });
                    // DropJewel is found by its name string, so renaming the method breaks the
                    // drop. It starts 0.5 s into the 2 s crow flight.
                    Invoke("DropJewel", 0.5f);
                });
                LeanTween.rotateZ(stone.gameObject, -100, 0.5f);
                
            }
            else
            {
                AudioSource.PlayClipAtPoint(gameManager.sndCrow, Camera.main.transform.position);
            }
        }
    }

    void DropJewel()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndCrow, Camera.main.transform.position);
        jewel.SetActive(true);
        // The jewel's collider is enabled only after this 1 s fall completes, so it cannot be
        // clicked while falling.
        LeanTween.moveLocalY(jewel, -2.4f, 1.0f).setOnComplete(() =>
        {
            AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
            controller.tutorialAnimator.SetInteger("State", 5);
            jewel.GetComponent<Collider>().enabled = true;
            this.enabled = false;
        });
    }
}
