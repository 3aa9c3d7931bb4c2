/*
 * Lets the player drag a rock sideways by touch. Once it reaches world x -1.4 or more, it drops
 * and rotates into place, and then the shovel's shake behaviour is enabled. ButtonDown subscribes
 * UpdateBtnPosition to the UI manager's input update and records a grab offset. ButtonRelease or
 * OnDisable unsubscribes it.
 */
using UnityEngine;
               

public class Door031Rock : tk2dUIBaseItemControl
{

    public tk2dUIManager uiManager;    
    private bool isBtnActive = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject showel;
    /// <summary>
    /// Set at press so the rock keeps the point where it was grabbed instead of snapping its centre
    /// to the finger.
    /// </summary>
    private Vector3 offset = Vector3.zero;

    private void Start()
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
        Vector3 v = CalculateNewPos();
        v.y = transform.position.y;
        v.z = transform.position.z;
        transform.position = v;

        // Clamps local x to between -1.5 and 0 and pins local y at -2. For example, local x 0.4
        // becomes (0, -2, 0).
        if (uiItem.transform.localPosition.x < -1.5f)
        {
            uiItem.transform.localPosition = new Vector3(-1.5f, -2f, 0);
        }
        else if (uiItem.transform.localPosition.x > 0)
        {
            uiItem.transform.localPosition = new Vector3(0, -2f, 0);
        }

        // Checked on every input update during the drag, so the rock finishes as soon as it
        // crosses the line, without waiting for release.
        if (uiItem.transform.position.x >= -1.4f)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            LeanTween.moveLocalY(uiItem.gameObject, -2.2f, 0.3f);
            LeanTween.rotateZ(uiItem.gameObject, -110, 0.3f);
            LeanTween.moveLocalX(uiItem.gameObject, 0, 0.3f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
                controller.tutorialAnimator.SetInteger("State", 2);
                // The shovel's shake detection starts only from this point.
                showel.GetComponent<Door031Showel>().enabled = true;
            });
            // Disabling runs OnDisable, which unsubscribes this update and the touch handlers, so
            // the tweens are started only once.
            this.enabled = false;
        }
    }
    Vector3 CalculateNewPos()
    {
        Vector2 screenPos = uiItem.Touch.position;

        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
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

        offset = Vector3.zero;
        Vector3 currentPos = CalculateNewPos();
        // For example, a rock at x -0.8 touched at -0.5 gives an offset of -0.3, so a touch at
        // -1.0 places the rock at -1.3.
        offset = transform.position - currentPos;
    }
    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }

        // Release only stops following the finger. The rock stays where it was dropped and can be
        // dragged again.
        isBtnActive = false;




    }

}
