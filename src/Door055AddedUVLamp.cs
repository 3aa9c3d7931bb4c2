/*
 * Fits the UV lamp when the active item named "UVLampItem" is used here while the door is closed.
 * A click plays, the item is consumed, the UV lamp's renderer is shown and the light switch
 * becomes tappable.
 */
using UnityEngine;

public class Door055AddedUVLamp : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;

    public GameObject uVLamp;
    public GameObject lightSwitch;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedUVLamp()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

                if (activeItem != null)
                {
                    if (activeItem.gameObject.name.Equals("UVLampItem"))
                    {
                        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                        controller.tutorialAnimator.SetInteger("State", 2);
                        gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                        // Door055Switch checks that this renderer is enabled to choose its UV
                        // branch.
                        uVLamp.GetComponent<Renderer>().enabled = true;
                        lightSwitch.GetComponent<Collider>().enabled = true;
                        // The component is disabled once the lamp has been fitted.
                        enabled = false;
                    }
                }
                    
        }
    }
}
