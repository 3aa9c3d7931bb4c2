/*
 * Dresses the snowman one piece at a time. AddedItems matches the active inventory item by
 * GameObject name and consumes it. It then shows the matching entry in objects and enables the
 * collider of the next entry in items. The pieces unlock in this order: Bucket, Carrot, EyeLeft,
 * EyeRight, ButtonTop, ButtonBottom, Broom. CheckObjects opens the door and saves progress once
 * all seven objects are active.
 */
using UnityEngine;

public class Door088SnowmenItems : MonoBehaviour
{

    private GameManager gameManager;
    public RoomController controller;
    /// <summary>
    /// Used from index 1 to 6: items[n] has its collider enabled after the piece that shows
    /// objects[n-1]. items[0] is not touched by this code.
    /// </summary>
    public GameObject[] items;
    /// <summary>
    /// Needs at least seven entries, one per accepted piece, in the order of the branches below;
    /// CheckObjects reads all seven.
    /// </summary>
    public GameObject[] objects;
    
        
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
    }
	
	/// <summary>
	/// Only the first matching name applies. Any other item, or no active item, changes nothing
	/// here, but CheckObjects still runs.
	/// </summary>
	public void AddedItems()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            var activeItem = gameManager.GetInventoryController().GetActiveItem();
            // Bucket shows objects[0] and makes items[1] clickable; each later branch moves both
            // indices up by one.
            if (activeItem != null && activeItem.gameObject.name.Equals("Bucket"))
            {
                controller.tutorialAnimator.SetInteger("State", 6);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch,Camera.main.transform.position);
                objects[0].SetActive(true);
                items[1].GetComponent<Collider>().enabled = true;
            } else if (activeItem != null && activeItem.gameObject.name.Equals("Carrot"))
            {
                controller.tutorialAnimator.SetInteger("State", 7);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch,Camera.main.transform.position);
                objects[1].SetActive(true);
                items[2].GetComponent<Collider>().enabled = true;
            } else if (activeItem != null && activeItem.gameObject.name.Equals("EyeLeft"))
            {
                controller.tutorialAnimator.SetInteger("State", 7);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch,Camera.main.transform.position);
                objects[2].SetActive(true);
                items[3].GetComponent<Collider>().enabled = true;
            } else if (activeItem != null && activeItem.gameObject.name.Equals("EyeRight"))
            {
                controller.tutorialAnimator.SetInteger("State", 7);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch,Camera.main.transform.position);
                objects[3].SetActive(true);
                items[4].GetComponent<Collider>().enabled = true;
            } else if (activeItem != null && activeItem.gameObject.name.Equals("ButtonTop"))
            {
                controller.tutorialAnimator.SetInteger("State", 7);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch,Camera.main.transform.position);
                objects[4].SetActive(true);
                items[5].GetComponent<Collider>().enabled = true;
            } else if (activeItem != null && activeItem.gameObject.name.Equals("ButtonBottom"))
            {
                // ButtonBottom sets tutorial state 8 instead of the 7 shared by the middle pieces.
                controller.tutorialAnimator.SetInteger("State", 8);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch,Camera.main.transform.position);
                objects[5].SetActive(true);
                items[6].GetComponent<Collider>().enabled = true;
            } else if (activeItem != null && activeItem.gameObject.name.Equals("Broom"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch,Camera.main.transform.position);
                objects[6].SetActive(true);
            }
        }

        // Runs on every call whatever the door state, so once all seven objects are active, each
        // later call repeats OpenDoor and the PlayerPrefs writes.
        CheckObjects();
    }

    private void CheckObjects()
    {
        if (objects[0].activeSelf && objects[1].activeSelf && objects[2].activeSelf &&
            objects[3].activeSelf && objects[4].activeSelf && objects[5].activeSelf && objects[6].activeSelf)
        {
            controller.OpenDoor();
            // LastOpenedRoomID is only raised: the default 1 becomes 89, while a stored 95 stays
            // 95.
            if (PlayerPrefs.GetInt("LastOpenedRoomID",1)<89)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID",89);
            }     
            PlayerPrefs.SetInt("Room089State",1);
            PlayerPrefs.Save();             
        }
    }
}
