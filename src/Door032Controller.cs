/*
 * Hooks the room's keyboard so that a valid entered value, while the door is closed, closes the
 * keyboard and makes every object in items draggable. It also hands input over from the keyboard
 * to the wire. The handler is attached on enable and removed on disable.
 */
using UnityEngine;

public class Door032Controller : MonoBehaviour {

    public KeyboardController keyboardController;
    private GameManager gameManager;
    private RoomController controller;
    public GameObject keyboard;
    public GameObject[] items;
    public GameObject wire;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // The room controller comes from this same GameObject, not from the inspector.
        controller = GetComponent<RoomController>();

    }

    void OnEnable()
    {
        // OnEnable runs before Start, so only the inspector-assigned keyboardController can be
        // relied on here.
        if (keyboardController)
        {
            keyboardController.OnValidValueEntered += ValidValueEntered;           
        }
    }

    void OnDisable()
    {
        if (keyboardController)
        {
            keyboardController.OnValidValueEntered -= ValidValueEntered;
        }
    }

    public void Open()
    {
        controller.OpenDoor();
    }

    public void ValidValueEntered()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            keyboard.GetComponent<Collider>().enabled = false;
            AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);           
            keyboardController.ToggleKeyboard();
            foreach(GameObject dragItem  in items)
            {
                // Each object in items needs a tk2dUIDragItem component.
                dragItem.GetComponent<tk2dUIDragItem>().enabled = true;
            }
            keyboard.GetComponent<Collider>().enabled = false;
            // From here on, the wire accepts clicks. Door032Wire then expects an Axe.
            wire.GetComponent<Collider>().enabled = true;
        }       
    }
	
}
