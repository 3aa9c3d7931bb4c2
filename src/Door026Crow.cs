/*
 * Runs the crow puzzle in room 26 and the door that follows it. Click either trades the item named
 * Boot for the crow's departure or, without that item, caws at most once per second. The thrown
 * boot's flight ends by removing it from the inventory, flying the crow off and dropping the key.
 * DropKey switches on the key's collider once it lands, and Open, given the item named Key, opens
 * the door and saves progress to room 27.
 */
using UnityEngine;

public class Door026Crow : MonoBehaviour
{
    public RoomController controller;
    GameManager gameManager;
    public GameObject boot;
    public GameObject key;
    /// <summary>
    /// Stays true for 1 s after a caw: it is set in Click and cleared by PauseSound, so repeated
    /// clicks cannot stack the cry.
    /// </summary>
    bool isPlaying;

    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    #endregion

    #region Methods
    public void Click()
    {
        if(gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();

        if(selectedObject != null && selectedObject.gameObject.name.Equals("Boot"))
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);

            // The boot leaves the inventory only when its 0.8 s flight ends, from the cell it was
            // selected in. The rotate and scale tweens run alongside the flight.
            InventoryCell bootCell = gameManager.GetInventoryController().GetActiveCell();
            LeanTween.move(boot, new Vector3(1.4f, 1.4f, 0), 0.8f).setOnComplete(()=> 
            {
                bootCell.ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
                AudioSource.PlayClipAtPoint(gameManager.sndCrow, Camera.main.transform.position);

                //Ворона улетает
                gameObject.transform.position = new Vector2(1.4f, 2);
                gameObject.GetComponent<tk2dSprite>().SetSprite("Crow_fly");
                LeanTween.move(gameObject, new Vector3(-3.5f, 2.5f, 0), 1.2f);

                //Появляется ключ
                key.SetActive(true);
                DropKey();
            });
            // Starts the boot slightly larger so the 0.5 s scale tween shrinks it back to normal
            // size while it flies.
            boot.transform.localScale = new Vector3(1.2f, 1.2f, 1);
            LeanTween.rotateZ(boot, 300, 1f);
            LeanTween.scale(boot, new Vector3(1f,1f,1), 0.5f);
        }

        else if(isPlaying == false)
        {
            isPlaying = true;
            AudioSource.PlayClipAtPoint(gameManager.sndCrow, Camera.main.transform.position);
            // PauseSound is invoked by name 1 s later, so renaming that method would silently stop
            // the reset.
            Invoke("PauseSound", 1f);
        }
        }
    }

    void PauseSound()
    {
        isPlaying = false;
    }

    public void DropKey()
    {
        // The key falls to z 10 over 0.5 s, and its collider is switched on only when it lands.
        LeanTween.move(key, new Vector3(1.5f, -1.2f, 10), 0.5f).setOnComplete(()=> 
        {
            AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
            LeanTween.rotateZ(key, 285, 0.1f);
            key.GetComponent<Collider>().enabled = true;
            controller.tutorialAnimator.SetInteger("State", 5);
        });
    }

    public void Open()
    {
        if( gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();

            if(selectedObject != null && selectedObject.gameObject.name.Equals("Key"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 0);

                controller.OpenDoor();
                // Keeps the saved highest room at least 27 without lowering a larger value.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 27)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 27);
                }
        
                PlayerPrefs.SetInt("Room027State", 1);
                PlayerPrefs.Save();
            }
        }
    }
    #endregion
}
