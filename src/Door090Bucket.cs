/*
 * Takes the BucketItem from the inventory while the door is closed. It consumes the item, shows
 * this bucket and makes the lever item clickable. It then turns off this bucket's collider and
 * component so the bucket cannot be used a second time.
 */
using System;
using UnityEngine;

public class Door090Bucket : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject leverItem;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedBucket()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            var activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null && activeItem.gameObject.name.Equals("BucketItem"))
            {
                controller.tutorialAnimator.SetInteger("State", 5);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<Renderer>().enabled = true;
                leverItem.GetComponent<Collider>().enabled = true;
                gameObject.GetComponent<Collider>().enabled = false;
                this.enabled = false;
            }
        }
    }
}
