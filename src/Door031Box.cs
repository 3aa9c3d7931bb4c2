/*
 * Reveals a box and its key when the player uses an inventory item named Showel here. The item is
 * removed, a sound plays, and this object's renderer, the box part and the key are switched on.
 * All three then fade to full alpha.
 */
using UnityEngine;

public class Door031Box : MonoBehaviour {
    public RoomController controller;
    private GameManager gameManager;
    public GameObject key;
    public GameObject boxPart;

	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickBox()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        { 
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null && activeItem.gameObject.name.Equals("Showel"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                // These are switched on before the fades start so that the fade-in can be seen.
                this.gameObject.GetComponent<Renderer>().enabled = true;
                boxPart.SetActive(true);
                key.SetActive(true);
                LeanTween.alpha(gameObject, 1, 0.5f);
                LeanTween.alpha(boxPart, 1, 0.4f);
                LeanTween.alpha(key, 1, 0.5f).setOnComplete(() =>
                {
                    // The component is disabled when the key's 0.5 s fade ends, which also
                    // outlasts the box part's 0.4 s fade.
                    this.enabled = false;
                });
                
            }
        }
    }
}
