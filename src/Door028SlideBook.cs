/*
 * Lets the placed book be dragged vertically with a tk2d UI item. ButtonDown subscribes
 * UpdateBtnPosition to the UI manager's per-input update and stores the grab offset, and
 * ButtonRelease unsubscribes. UpdateBtnPosition follows the finger along y only and clamps the top
 * at local y -0.05. Once the book is pulled below -0.08, it snaps into place, reveals the box if
 * the book is visible, and disables the script.
 */
using UnityEngine;

public class Door028SlideBook : tk2dUIBaseItemControl
{
    bool isBtnActive;
    GameManager gameManager;
    public RoomController controller;

    public GameObject box;

    /// <summary>
    /// World-space grab offset, added in CalculateNewPos so the book does not jump to centre itself
    /// under the finger.
    /// </summary>
    Vector3 offset = Vector3.zero;

    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        // Register our callback so it gets called when the UI item is clicked / pressed
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
        
    }

    void OnDisable()
    {
        // Remove the callback
        if (uiItem)
        {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }

        // Removes a drag handler that is still subscribed when the script is disabled mid-drag, as
        // happens right after the book snaps into place.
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
        Vector3 v = CalculateNewPos();
        v.x = transform.position.x;
        v.z = transform.position.z;
        transform.position = v;
        
        if(uiItem.transform.localPosition.y > -0.05f)
        {
            uiItem.transform.localPosition = new Vector3(-1.75f, -0.05f, 0);
        }
        else if(uiItem.transform.localPosition.y < -0.08f)
        {
            uiItem.transform.localPosition = new Vector3(-1.6f, -0.06f, 0);
            controller.tutorialAnimator.SetInteger("State", 0);

            // The reveal happens only while this object's renderer is on; otherwise the book just
            // snaps and the script stops.
            if(gameObject.GetComponent<Renderer>().enabled)
            {
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                gameObject.transform.localRotation = new Quaternion(0, 0, 10, 180);
                box.SetActive(true);
                controller.tutorialAnimator.SetInteger("State", 4);
                gameObject.GetComponent<Collider>().enabled = false;
            }
            enabled = false;
            
        }
       
    }

    Vector3 CalculateNewPos()
    {
        Vector2 rawInput = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth is the distance from the UI camera to the book's plane, so the touch maps onto
        // that plane.
        Vector3 vec = cam.ScreenToWorldPoint(new Vector3(rawInput.x, rawInput.y, transform.position.z - cam.transform.position.z));
        vec.z = transform.position.z;
        vec += offset;
        return vec;
    }
    #endregion
    #region Callbacks
    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;

        offset = Vector3.zero;
        Vector3 v = CalculateNewPos();
        offset = transform.position - v;
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;

    }
    #endregion
    
}
