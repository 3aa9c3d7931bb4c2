/*
 * Lights the bonfire by friction. OnDownButton arms the rub only when the door is closed, the
 * bonfire is complete and Stick2Item is the active item. Update then adds frame time while touches
 * move, and any lifted touch cancels and resets it. After one second of movement, the code removes
 * the stick, scales the flame up to 1, sets tutorial state 10, makes the torch item clickable and
 * disables itself.
 */
using UnityEngine;

public class Door073MakeFire : MonoBehaviour {

    public float timer = 0;
    public bool isBegan = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject flame, torchItem;
    public Door073Bonfire bonfireController;
    


	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OnDownButton()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            if (bonfireController.isActive)
            {
                PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();

                if (pickedItem != null && pickedItem.gameObject.name.Equals("Stick2Item"))
                {
                    isBegan = true;
                }
            }
        }
    }

    void Update()
    {

        if (isBegan)
        {
            // Time is added once per moving touch each frame, so two moving fingers count double.
            // With one finger at 60 fps, about 60 moving frames are needed.
            foreach(Touch touch in Input.touches)
            {
                if(touch.phase == TouchPhase.Moved)
                {
                    timer += 1f * Time.deltaTime;
                }

                // Any ended touch resets the timer, and the player must press again to re-arm.
                if (touch.phase == TouchPhase.Ended)
                {
                    isBegan = false;
                    timer = 0;
                }
            }

            if (timer >= 1f)
            {
                // Removes whatever sits in the active inventory cell.
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);

                LeanTween.scale(flame, new Vector3(1, 1, 1), 0.5f);
                controller.tutorialAnimator.SetInteger("State", 10);
                torchItem.GetComponent<Collider>().enabled = true;
                this.enabled = false;
            }
          

        }

    }
}
