/*
 * Lets the player drag this piece sideways by touch. If it is released far enough to the right, it
 * slides home, the rat gets its Rat sprite, and the rat slides out and becomes pickable.
 * ButtonDown subscribes UpdateBtnPosition to the UI manager's input update, and ButtonRelease or
 * OnDisable unsubscribes it. isBtnActive keeps that to a single subscription.
 */
using UnityEngine;

public class Door030Food : tk2dUIBaseItemControl
{
    /// <summary>
    /// True while UpdateBtnPosition is subscribed, which prevents a second subscribe or an
    /// unsubscribe that has no match.
    /// </summary>
    private bool isBtnActive = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject rat;
    /// <summary>
    /// Gap between the object and the touch point, set at press so the object keeps its grab point
    /// instead of jumping under the finger.
    /// </summary>
    private Vector3 offset = Vector3.zero;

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
            // Unsubscribes only when a UI manager already exists.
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
        // Only x follows the finger, while y and z keep their current values.
        v.y = transform.position.y;
        v.z = transform.position.z;
        transform.position = v;

        // Clamps local x to between -1 and 0 and pins local y at -1.5. For example, a drag to
        // local x -1.3 snaps to (-1, -1.5, 0).
        if(uiItem.transform.localPosition.x < -1f)
            {
                uiItem.transform.localPosition = new Vector3(-1, -1.5f, 0);
            }
            else if(uiItem.transform.localPosition.x > 0)
            {
                uiItem.transform.localPosition = new Vector3(0, -1.5f, 0);
            }
    }
    Vector3 CalculateNewPos()
    {
        Vector2 screenPos = uiItem.Touch.position;

        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // Distance from the camera to this object, so the screen point maps onto the object's own
        // plane.
        float zDist = (transform.position.z - cam.transform.position.z);
        Vector3 p = cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, zDist));
        p.z = transform.position.z;
        p += offset;
        return p;
    }

    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }

        isBtnActive = true;

        // Offset is cleared first so CalculateNewPos returns the raw touch point. For example, an
        // object at x -0.5 touched at -0.2 gives an offset of -0.3, so a later touch at -0.4
        // places it at -0.7.
        offset = Vector3.zero;
        Vector3 currentPos = CalculateNewPos();
        offset = transform.position - currentPos;
    }
    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }

        isBtnActive = false;

        // Tested on world x. A release at or below -0.9 leaves the piece where it was dropped, and
        // it can be dragged again.
        if (uiItem.transform.position.x > -0.9f)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            LeanTween.moveLocalX(uiItem.gameObject, 0, 0.6f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                rat.GetComponent<tk2dSprite>().SetSprite("Rat");
                LeanTween.moveLocalX(rat, 0.6f, 0.5f).setOnComplete(() =>
                {
                    rat.GetComponent<PickedItem>().enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 2);
                });
            });
            // Disabling runs OnDisable, which removes the touch handlers so the piece can no
            // longer be dragged.
            this.enabled = false;
        }
        
    }

}
