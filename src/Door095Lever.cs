using UnityEngine;

public class Door095Lever : tk2dUIBaseItemControl
{

    public tk2dUIManager uiManager;
    /// <summary>
    /// True while UpdateBtnPosition is subscribed to OnInputUpdate.
    /// </summary>
    bool isBtnActive;
    private GameManager gameManager;
    public RoomController controller;
    private bool isUsed;
    public GameObject ticket;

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
        pos.y = transform.eulerAngles.y;
        pos.x = transform.eulerAngles.x;
        transform.eulerAngles = pos;

        // Angles read back as 0 to 360. A value above 41 and below 350 is held at 41, so 90
        // becomes 41. Values from 350 up pass unchanged.
        if (uiItem.transform.eulerAngles.z > 41 && uiItem.transform.eulerAngles.z < 350)
        {
            uiItem.transform.eulerAngles = new Vector3(0, 0, 41);
        }
        else if (uiItem.transform.eulerAngles.z <= 10)
        {
            if (uiItem.transform.eulerAngles.z >= 0)
            {

                // Unsubscribing first stops the drag before the lever is snapped to 0.
                ButtonRelease();
                controller.tutorialAnimator.SetInteger("State", 0);
                uiItem.transform.eulerAngles = Vector3.zero;
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
                ticket.GetComponent<PickedItem>().enabled = true;
                GetComponent<Collider>().enabled = false;
                // The sprite swap and auto-click happen 0.5 s later. Invoke finds the method by
                // the string "UseTicket", so renaming it breaks this without a compile error.
                Invoke("UseTicket", 0.5f);
                // These replace the ticket's tutorial states for select, pickup and deselect. They
                // are set in the same frame, so they are in place before UseTicket runs 0.5 s
                // later.
                ticket.GetComponent<PickedItem>().stateOnSelect = 6;
                ticket.GetComponent<PickedItem>().stateOnPickup = 5;
                ticket.GetComponent<PickedItem>().stateOnDeselect = 5;
                // Disabling runs OnDisable, which removes the OnDown and OnRelease handlers, so
                // the lever cannot be dragged again.
                enabled = false;
            }
        }
    }

    /// <summary>
    /// Runs only through Invoke. It shows the "TicketUsed" sprite and clicks the ticket as the
    /// player would.
    /// </summary>
    void UseTicket()
    {
        ticket.GetComponent<tk2dSprite>().SetSprite("TicketUsed");
        ticket.GetComponent<PickedItem>().Click();
    }

    Vector3 CalculateNewPos()
    {
        Vector3 fingerPos = uiItem.Touch.position;
        Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        Vector3 worldPos = uiCam.ScreenToWorldPoint(new Vector3(fingerPos.z, fingerPos.x, fingerPos.y));
        worldPos = worldPos / 2; //overload by manual calculation just for this painting
        worldPos += offset;
        return worldPos;
    }

    public void ButtonDown()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;

        offset = Vector3.zero;
        Vector3 pos = CalculateNewPos();
        // The offset maps the first touch onto the lever's current angles, so the lever does not
        // jump when pressed.
        offset = transform.eulerAngles - pos;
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
