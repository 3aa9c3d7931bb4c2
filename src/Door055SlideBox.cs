/*
 * Lets the player drag the box sideways by touch; once it is pushed far enough, the box slides
 * into place and the light switch is unlocked. ButtonDown records the grab offset and subscribes
 * UpdateBtnPosition to the manager's input update. ButtonRelease and OnDisable unsubscribe it.
 * Each update follows the touch on x only, keeping y and z.
 */
using UnityEngine;

public class Door055SlideBox : tk2dUIBaseItemControl
{

    public tk2dUIManager uiManager;
    bool isBtnActive = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject switchLight;

    /// <summary>
    /// Touch-to-object distance measured at press time and added back on each move, so the box
    /// keeps its grab point under the finger.
    /// </summary>
    Vector3 offset = Vector3.zero;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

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
            if (tk2dUIManager.Instance__NoCreate != null)
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition()
    {

        Vector3 v = CalculateNewPos();
        v.y = transform.position.y;
        v.z = transform.position.z;

        transform.position = v;

        // Clamps local x at -0.6 by snapping to a fixed local position with y -1.8 and z -1.
        if (uiItem.transform.localPosition.x < -0.6f)
            uiItem.transform.localPosition = new Vector3(-0.6f, -1.8f, -1f);

        // A local x of -0.5 or more, for example dragging 0.1 to the right from the clamp,
        // completes the push. The box then tweens to 0.85 over one second, after which the switch
        // collider is enabled.
        if (uiItem.transform.localPosition.x >= -0.5f)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            LeanTween.moveLocalX(gameObject, 0.85f, 1f).setOnComplete(() =>
            {
                switchLight.GetComponent<Collider>().enabled = true;
                AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                controller.tutorialAnimator.SetInteger("State", 2);
            });

            // Disabling here runs OnDisable, which unsubscribes UpdateBtnPosition even while the
            // finger is still down, so the drag no longer moves the box during the tween.
            this.enabled = false;
        }
    }

    Vector3 CalculateNewPos()
    {

        Vector2 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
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
        offset = Vector3.zero;

        Vector3 v = CalculateNewPos();
        // For example, a box at x -0.6 grabbed at x -0.4 gets an x offset of -0.2.
        offset = transform.position - v;
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        isBtnActive = false;
    }
}
