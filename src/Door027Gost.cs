/*
 * Drives the ghost from the moment this script starts: it enables the bear head and chair
 * colliders and pulses its own alpha between 0.8 and 1. TakeBear, given the item named Bear while
 * the door is closed, removes that item and fades the ghost out over 1 s. It then opens the door
 * and saves progress to room 28 before deactivating the ghost.
 */
using UnityEngine;

public class Door027Gost : MonoBehaviour
{
    public GameObject bearHead;
    public GameObject chair;
    GameManager gameManager;
    public RoomController controller;

    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

        AlphaGost();
        bearHead.GetComponent<Collider>().enabled = true;
        chair.GetComponent<Collider>().enabled = true;
    }
    #endregion

    #region Methods

    private void AlphaGost()
    {
        // Each half takes 1 s and the second half calls AlphaGost again, so the pulse repeats
        // until TakeBear cancels it.
        LeanTween.alpha(gameObject, 0.8f, 1f).setOnComplete(()=> 
        {
            LeanTween.alpha(gameObject, 1f, 1f).setOnComplete(()=> 
            {
                AlphaGost();
            });
        });
    }

    public void TakeBear()
    {
        if( gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();
        if(selectedObject != null && selectedObject.gameObject.name.Equals("Bear"))
        {
            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
            AudioSource.PlayClipAtPoint(gameManager.sndChildeLaugh, Camera.main.transform.position);
            controller.tutorialAnimator.SetInteger("State", 0);
            // The pulse stops, so the fade-out is not fought back up to 0.8 and 1.
            LeanTween.cancel(gameObject);
            LeanTween.alpha(gameObject, 0f, 1f).setOnComplete(()=> 
            {
                Open();
                gameObject.SetActive(false);
            });
        }
        }
    }

    void Open()
    {
        controller.OpenDoor();
        // Raises the saved highest room to 28 only if it is lower.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 28)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 28);
        }
        
        PlayerPrefs.SetInt("Room028State", 1);
        PlayerPrefs.Save();
    }
    #endregion
    
}
