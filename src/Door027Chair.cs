/*
 * Lets the player drag the chair sideways with a tk2d UI item. ButtonDown subscribes
 * UpdateBtnPosition to the UI manager's per-input update and records the grab offset,
 * UpdateBtnPosition then follows the finger along x only, and ButtonRelease unsubscribes. A
 * release with the item at world x -1 or less slides it to local x -4 and turns the script off at
 * once. When the slide ends, the bear body's collider is enabled and the tutorial moves to state
 * 3.
 */
using UnityEngine;

public class Door027Chair : tk2dUIBaseItemControl
{
    bool isBtnActive;
    GameManager gameManager;
    public RoomController controller;

    public GameObject bearBody;

    /// <summary>
    /// World-space gap between the chair and the touch point, so the chair keeps its position
    /// relative to the finger instead of snapping its centre under it.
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

        // Unsubscribes a drag still in progress, but only when the UI manager instance exists.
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
        v.y = transform.position.y;
        v.z = transform.position.z;
        transform.position = v;
        
        // Keeps the chair from moving right of local x -0.8 by snapping it back to (-0.8, -1.9).
        if(uiItem.transform.localPosition.x > -0.8f)
        {
            uiItem.transform.localPosition = new Vector3(-0.8f, -1.9f, 0f);
        }
       
    }

    Vector3 CalculateNewPos()
    {
        Vector2 rawInput = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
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

        // The offset is cleared first so CalculateNewPos returns the raw touch point. For example,
        // a chair at x 2 and a touch at x 2.3 give an offset of -0.3.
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

        if(uiItem.transform.position.x <= -1f)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            LeanTween.moveLocalX(uiItem.gameObject, -4, 1f).setOnComplete(()=> 
            {
                AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                bearBody.GetComponent<Collider>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 3);
            });
            enabled = false;
        }
    }
    #endregion
    
}
