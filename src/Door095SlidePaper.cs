using UnityEngine;

public class Door095SlidePaper : tk2dUIBaseItemControl
{
    public tk2dUIManager uiManager;
    bool isBtnActive;
    private GameManager gameManager;
    public RoomController controller;

    private Vector3 offset = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }

        if (isBtnActive)
        {
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition()
    {
        Vector3 pos = CalculateNewPos();
        // y and z are kept, so the drag moves the object only along world x.
        pos.y = transform.position.y;
        pos.z = transform.position.z;
        transform.position = pos;

        // Dragging below local x 1.8 snaps the object to (1.8, -2, -1), which also resets local y
        // and z.
        if (uiItem.transform.localPosition.x < 1.8f)
        {
            uiItem.transform.localPosition = new Vector3(1.8f, -2, -1);
        }

        // Reaching 2.2 finishes the slide. Disabling runs OnDisable, which unsubscribes, so later
        // input updates stop moving the object.
        if (uiItem.transform.localPosition.x >= 2.2f)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            LeanTween.moveLocalX(gameObject, 3, 0.5f).setOnComplete(delegate
            {
                controller.tutorialAnimator.SetInteger("State", 2);
            });
            enabled = false;
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector2 fingerPos = uiItem.Touch.position;
        Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth passed is the camera-to-object distance on z, so the touch maps onto the
        // object's plane. z is then set to the object's own z.
        Vector3 worldPos = uiCam.ScreenToWorldPoint(new Vector3(fingerPos.x, fingerPos.y, transform.position.z - uiCam.transform.position.z));
        worldPos.z = transform.position.z;
        worldPos += offset;
        return worldPos;
    }

    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;

        // The offset is cleared first so pos is the raw touch point. The offset then keeps the
        // grab point under the finger; a touch at x 2.0 on an object at 1.9 gives an offset of
        // -0.1.
        offset = Vector3.zero;
        Vector3 pos = CalculateNewPos();
        offset = transform.position - pos;
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }
}
