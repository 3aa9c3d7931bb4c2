/*
 * Removes the hot lamp when the active item named "Glove" is used on it and the lamp's sprite id
 * is 6. This consumes the glove, makes the UV lamp item collectable and deactivates this object.
 * Any other use while the door is closed plays a rejection sound.
 */
using UnityEngine;

public class Door055Lamp : MonoBehaviour {
    private GameManager gameManager;
    public RoomController controller;

    public GameObject UVLampItem;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

    }

    public void DeleteLamp()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            // Both the item check and the sprite check must pass. With no active item at all, the
            // else branch still plays the sound.
            if (activeItem != null && activeItem.gameObject.name.Equals("Glove") && gameObject.GetComponent<tk2dSprite>().spriteId == 6)
            {
                controller.tutorialAnimator.SetInteger("State", 6);
                AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                UVLampItem.GetComponent<Collider>().enabled = true;
                gameObject.SetActive(false);
                enabled = false;
            }
            else
            {
                AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
            }
        }
    }
}
