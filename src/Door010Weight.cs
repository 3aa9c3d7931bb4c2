/*
 * A draggable weight for room 10. It uses the same press, drag and release pattern as the room 7
 * swipe item, but follows the touch in both x and y. While it is being dragged, the box collider
 * is on only when the weight's world x is at or left of -0.8, which lets the box trigger react to
 * it. On release, local x is clamped to ±2.1.
 */
using UnityEngine;

public class Door010Weight : tk2dUIBaseItemControl
{

    public tk2dUIManager uiManager;
    /// <summary>
    /// True while UpdateBtnPosition is subscribed. It prevents a double subscription and tells
    /// OnDisable whether to unsubscribe.
    /// </summary>
    bool isBtnActive = false;
    float lastPositionY;
    public GameObject box;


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
        Vector3 newPos = CalculateNewPos();
        newPos.z = this.transform.position.z;
        this.transform.position = newPos;
        // Saved on every drag step so that ButtonRelease's clamp can rebuild the position with
        // this y and z 0.
        lastPositionY = uiItem.transform.localPosition.y;

        // This test uses world x. At -1.0 the collider is on, and at -0.5 it is off.
        if (gameObject.transform.position.x <= -0.8f)
        {
            box.GetComponent<Collider>().enabled = true;
        }
        else
        {
            box.GetComponent<Collider>().enabled = false;
        }

    }

    private Vector3 CalculateNewPos()
    {

        Vector2 touchPosition = uiItem.Touch.position;
        Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl(this.gameObject);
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
        offset = Vector3.zero;
        Vector3 newPos = CalculateNewPos();
        // The grab offset keeps the weight from jumping so that its centre sits under the finger.
        offset = this.transform.position - newPos;
        // Clears any rotation the weight has when it is picked up.
        gameObject.transform.rotation = Quaternion.identity;
    }


    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
        // The clamp is applied only on release, so the weight can go past ±2.1 while it is being
        // dragged. Only x is limited, y comes from lastPositionY, and z is forced to 0.
        if (uiItem.transform.localPosition.x < -2.1f)
        {
            uiItem.transform.localPosition = new Vector3(-2.1f, lastPositionY, 0);
        }
        else if (uiItem.transform.localPosition.x > 2.1f)
        {
            uiItem.transform.localPosition = new Vector3(2.1f, lastPositionY, 0);
        }
    }
}
