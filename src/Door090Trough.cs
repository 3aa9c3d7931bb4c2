/*
 * When the Bucket is used on the trough while the door is closed, consumes it and runs a chain of
 * fades. The trough water fades in, then the icon fades out. Then a sound plays, the pig sprite
 * changes to "PigOnFits", the key appears and tutorial state 9 is set.
 */
using UnityEngine;

public class Door090Trough : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject icon;
    public GameObject pig;
    public GameObject key;


    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

	public void AddedWater()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            var activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null && activeItem.gameObject.name.Equals("Bucket"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                LeanTween.alpha(gameObject, 1f, .3f).setOnComplete(() =>
                {
                    LeanTween.alpha(icon, 0f, .5f).setOnComplete(() =>
                    {
                        controller.tutorialAnimator.SetInteger("State", 9);
                        AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                        pig.GetComponent<tk2dSprite>().SetSprite("PigOnFits");
                        key.SetActive(true);
                    });
                });
                // The nested callbacks still run after this, because LeanTween drives them, not
                // this component.
                this.enabled = false;
            }
        }
    }
}
