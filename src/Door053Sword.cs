/*
 * Lets the player drag this object up and down by touch, then hands control to its PickedItem once
 * it is pulled high enough. OnEnable wires ButtonDown and ButtonRelease to the tk2d item's press
 * events. ButtonDown records the grab offset and subscribes UpdateBtnPosition to the UI manager's
 * per-input update, and ButtonRelease or OnDisable removes that subscription. While it is
 * subscribed, each update moves the object to the touch point on the y axis only.
 */
using UnityEngine;


public class Door053Sword : tk2dUIBaseItemControl
{
    /// <summary>
    /// True only while UpdateBtnPosition is subscribed, so the handler is never added twice and
    /// OnDisable knows it must remove it.
    /// </summary>
    bool isBtnActive = false;

    /// <summary>
    /// Distance from the touch point to the object at press time, added back on every move so the
    /// object does not jump under the finger.
    /// </summary>
    Vector3 offset = Vector3.zero;

    private void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    private void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }
        if (isBtnActive)
        {
            // Checked first so that unsubscribing during teardown happens only while a manager
            // instance exists.
            if (tk2dUIManager.Instance__NoCreate != null)
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition()
    {
        Vector3 v = CalculateNewPos();
        // Keeping x and z from the current position makes the drag purely vertical.
        v.x = transform.position.x;
        v.z = transform.position.z;

        transform.position = v;

        // Clamps the local height at 0.8 so the item cannot be pushed lower; the reset also forces
        // local x to 0 and z to 1.
        if (uiItem.transform.localPosition.y < 0.8f)
            uiItem.transform.localPosition = new Vector3(0, 0.8f, 1);

        // A local height of 1.85 or more counts as pulled out. Disabling this component then runs
        // OnDisable, which drops the input subscription.
        if (uiItem.transform.localPosition.y >= 1.85f && uiItem.GetComponent<PickedItem>() != null)
        {
            uiItem.GetComponent<PickedItem>().enabled = true;
            uiItem.GetComponent<PickedItem>().Click();
            this.enabled = false;
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth given is the object's z distance from the camera, so the touch maps onto the
        // object's own plane.
        Vector3 v = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
        // Invariant, which seems in keeping with 2D UI
        v.z = transform.position.z;
        v += offset;
        return v;
    }

    public void ButtonDown()
    {
        if (!isBtnActive)
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        isBtnActive = true;
        // Zeroing first makes CalculateNewPos return the raw touch point; e.g. an object at y 1.0
        // touched at y 1.2 gives an offset of -0.2.
        offset = Vector3.zero;

        Vector3 v = CalculateNewPos();
        offset = transform.position - v;
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        isBtnActive = false;
    }
}
