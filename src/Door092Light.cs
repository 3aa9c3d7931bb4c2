using UnityEngine;

public class Door092Light : MonoBehaviour
{
    public bool isUsed;
    public GameObject UVLight;
    public GameObject lever;
    private GameManager gameManager;

    void Start()
    {
        gameManager = GameManager.Instance;
    }

    public void OnDown()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            // A disabled lever collider means Door092Lever.ClickLever has already run.
            if (!lever.GetComponent<Collider>().enabled)
            {
                PickedItem flashLight = gameManager.GetInventoryController().GetActiveItem();

                if (flashLight != null && flashLight.gameObject.name.Equals("FlashLight"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
                    isUsed = true;
                    UVLight.GetComponent<Renderer>().enabled = true;
                }
            }
        }
    }

    public void OnUp()
    {
        if (isUsed)
        {
            PickedItem flashLight = gameManager.GetInventoryController().GetActiveItem();
            if (flashLight != null)
            {
                flashLight.Deselect();
            }
        }

        // This runs even when isUsed was false, so every OnUp hides the light and resets the
        // position.
        isUsed = false;
        if (UVLight != null && UVLight.GetComponent<Renderer>() != null)
        {
            UVLight.GetComponent<Renderer>().enabled = false;
        }
        transform.localPosition = Vector2.zero;
    }

    // Update is called once per frame
    void Update()
    {
        if (isUsed)
        {
            Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The light is placed 0.3 below the pointer, at z of -3.
            UVLight.transform.localPosition = new Vector3(position.x, position.y - 0.3f, -3f);
        }
    }

}
