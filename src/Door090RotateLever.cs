/*
 * Lets the player turn the lever by dragging, and counts the turns that fill the water bucket.
 * ButtonDown subscribes UpdateBtnPosition to tk2dUIManager's input update and stores an offset.
 * Each update maps the touch to a Z angle and holds it at no less than 250 degrees. Once the angle
 * reaches 290, it ends the drag, pours water and tweens the lever back to 250. The third pour
 * fills the bucket, makes it pickable and disables this component. Dorr090Lever enables this
 * component.
 */
using UnityEngine;

public class Door090RotateLever : tk2dUIBaseItemControl
{
    public tk2dUIManager uiManager;
    /// <summary>
    /// True while UpdateBtnPosition is subscribed, so the handler is never added or removed twice.
    /// </summary>
    private bool isBtnActive;
    private Vector3 offset = Vector3.zero;
    private GameManager gameManager;
    public RoomController controller;
    private bool isUsed;
    public GameObject water;
    public GameObject waterBucket;
    public GameObject bucket;
    /// <summary>
    /// Counts completed pours: after the first the bucket's alpha is 0.35, after the second 0.7,
    /// and after the third 1.
    /// </summary>
    public int i;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += this.ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnDown -= this.ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }
        if (isBtnActive)
        {
            if (tk2dUIManager.Instance__NoCreate != null)

            {
                tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
            }

            isBtnActive = false;
        }
    }

    void UpdateBtnPosition()
    {
        var v = CalculateNewPos();
        // Only Z comes from the touch; X and Y keep the current rotation, so the lever turns in
        // its own plane.
        v.y = transform.eulerAngles.y;
        v.x = transform.eulerAngles.x;
        transform.eulerAngles = v;

        // Any angle below 250 is set back to 250, so the lever cannot be dragged past its rest
        // angle.
        if (uiItem.transform.eulerAngles.z < 250f)
        {
            uiItem.transform.eulerAngles = new Vector3(0f,0f,250f);
        }
        else if (uiItem.transform.eulerAngles.z>=290f)
        {
            // At 290 or more the turn counts. The collider goes off and ButtonRelease
            // unsubscribes, so this branch runs once per turn. The return tween turns the collider
            // back on after 0.5 seconds.
            GetComponent<Collider>().enabled = false;
            controller.tutorialAnimator.SetInteger("State",0);
            AudioSource.PlayClipAtPoint(gameManager.sndSnake,Camera.main.transform.position);
            ButtonRelease();
            LeanTween.alpha(water, 1f, .3f).setOnComplete(() =>
            {
                LeanTween.alpha(water, 0f, .2f);
                i += 1;
                if (i==1)
                {
                    LeanTween.alpha(waterBucket, .35f, .2f).setOnComplete(() =>
                    {
                        controller.tutorialAnimator.SetInteger("State", 7);
                    });
                } else if (i==2)
                {
                    LeanTween.alpha(waterBucket, .7f, .2f).setOnComplete(() =>
                    {
                        controller.tutorialAnimator.SetInteger("State", 7);
                    });
                }
                else
                {
                    LeanTween.alpha(waterBucket, 1f, .2f).setOnComplete(() =>
                    {
                        controller.tutorialAnimator.SetInteger("State", 4);
                    });
                    // This runs at 0.3 seconds, before the 0.5-second return tween below, whose
                    // callback enables this collider again.
                    GetComponent<Collider>().enabled = false;
                    bucket.GetComponent<Collider>().enabled = true;
                    bucket.GetComponent<PickedItem>().enabled = true;
                    this.enabled = false;
                }
            });
            LeanTween.rotateZ(uiItem.gameObject, 250f, .5f).setOnComplete(() =>
            {
                GetComponent<Collider>().enabled = true;
            });
        }
    }
    
    private Vector3 CalculateNewPos()
    {
        Vector3 dragPos = uiItem.Touch.position;
        Camera currentCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The touch coordinates are passed in the order z, x, y, and the world point is negated
        // and divided by 3; UpdateBtnPosition keeps only its z.
        Vector3 v = -currentCamera.ScreenToWorldPoint(new Vector3(dragPos.z, dragPos.x, dragPos.y)) / 3;
        v += offset;
        return v;
    }

    public void ButtonDown()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndBeep,Camera.main.transform.position);
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += this.UpdateBtnPosition;
        }
        isBtnActive = true;

        // The offset is zeroed first so angles holds the raw value. The saved offset then makes the
        // first update equal the current angle, so the lever does not jump.
        offset = Vector3.zero;
        Vector3 angles = CalculateNewPos();

        offset = transform.eulerAngles - angles;
    }

    public void ButtonRelease()
    {
        // Unsubscribes only if subscribed, so a second call does nothing to the subscription. For
        // example, the release event can arrive after UpdateBtnPosition has already released.
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
        }
        isBtnActive = false;
    }
}
