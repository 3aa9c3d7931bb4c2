/*
 * Lets the player drag the room 7 item sideways and completes the swipe once it is far enough
 * left. ButtonDown subscribes UpdateBtnPosition to the UI manager's per-input update and records
 * the grab offset. ButtonRelease and OnDisable unsubscribe it, and isBtnActive stops the handler
 * from being added twice. Update runs on its own: it shows the action hint once after room 7
 * becomes active, then clears it whenever the tutorial animator's local x is below 10.
 */
using UnityEngine;

public class Door007SwipeGift : tk2dUIBaseItemControl
{

    public tk2dUIManager uiManager;
    /// <summary>
    /// True while UpdateBtnPosition is subscribed to OnInputUpdate. ButtonDown uses it to avoid a
    /// second subscription, and OnDisable uses it to know whether to remove the handler.
    /// </summary>
    bool isBtnActive = false;
    private GameManager gameManager;
    public RoomController controller;
    public Animator actionHint;
    private bool hint;


    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Update()
    {
        if (gameManager.GetActiveRoomId() == 7 && hint == false)
        {
            actionHint.SetInteger("ActionHint", 1);
            hint = true;
        }
        if (controller.tutorialAnimator.transform.localPosition.x < 10f)
        {
            actionHint.SetInteger("ActionHint", 0);
        }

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
            // Instance__NoCreate is checked before Instance is touched, so nothing is unsubscribed
            // when no UI manager exists.
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }




    void UpdateBtnPosition()
    {
        Vector3 newPos = CalculateNewPos();
        // Only x follows the touch. The current world y and z are kept.
        newPos.y = this.transform.position.y;
        newPos.z = this.transform.position.z;
        this.transform.position = newPos;

        // Local x is held between 0 and 1.74, with y -2.35 and z -1. At 0 the item snaps there,
        // the tutorial state is set to 2, and the component is disabled. Disabling runs OnDisable,
        // which removes the drag handler.
        if (uiItem.transform.localPosition.x <= 0f)
        {
            uiItem.transform.localPosition = new Vector3(0f, -2.35f, -1f);
            controller.tutorialAnimator.SetInteger("State", 2);
            enabled = false;
        }
        else if (uiItem.transform.localPosition.x > 1.74f)
        {
            uiItem.transform.localPosition = new Vector3(1.74f, -2.35f, -1f);
        }

        // A second finish test in world space. Below world x 0.5 the item tweens to local x -0.01
        // over 0.5 s and plays a click when the tween ends. Disabling the component makes sure
        // this fires only once.
        if (uiItem.transform.position.x < 0.5f)
        {
            controller.tutorialAnimator.SetInteger("State", 2);
            actionHint.SetInteger("ActionHint", 0);
            LeanTween.moveLocalX(uiItem.gameObject, -0.01f, 0.5f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
            });
            enabled = false;

        }
    }

    private Vector3 CalculateNewPos()
    {

        Vector2 touchPosition = uiItem.Touch.position;
        Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl(this.gameObject);
        // The depth given to ScreenToWorldPoint is the z distance from the camera to this object,
        // so the touch point lands on the object's plane.
        Vector3 retpos = uiCamera.ScreenToWorldPoint(new Vector3(touchPosition.x, touchPosition.y, this.transform.position.z - uiCamera.transform.position.z));
        retpos.z = this.transform.position.z; // don't change z position
        retpos += offset;
        return retpos;
    }
    Vector3 offset = Vector3.zero;
    public void ButtonDown()
    {
        if (!isBtnActive)
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;

        isBtnActive = true;
        // The offset is zeroed first so CalculateNewPos returns the raw touch point. Storing the
        // difference stops the item from jumping under the finger. For example, an item at x 1.5
        // grabbed at x 1.2 gives an offset of 0.3.
        offset = Vector3.zero;
        Vector3 newPos = CalculateNewPos();
        offset = this.transform.position - newPos;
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
