/*
 * Lets the player pull the chain down by touch. Once it is pulled far enough, the chain drops
 * further, locks itself, reveals the hoock and makes hoockItem collectable. ButtonDown stores the
 * grab offset and subscribes UpdateBtnPosition, and ButtonRelease and OnDisable unsubscribe it.
 * Each update follows the touch on y only.
 */
using UnityEngine;

public class Door057Chain : tk2dUIBaseItemControl
{

    public tk2dUIManager uiManager;
    bool isBtnActive = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject hoockItem;
    public GameObject hoock;

    /// <summary>
    /// Set when the pull completes, so the completion branch runs once.
    /// </summary>
    bool isActive;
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
        v.x = transform.position.x;
        v.z = transform.position.z;

        transform.position = v;

        // Local y cannot rise above -0.9; the clamp also resets local x and z to 0.
        if (uiItem.transform.localPosition.y > -0.9f)
            uiItem.transform.localPosition = new Vector3(0, -0.9f, 0);

        // Pulling to -1.1 or lower, 0.2 below the clamp, completes the pull. The chain then tweens
        // to -1.65 over half a second, and the hoock appears only when that tween ends.
        if (uiItem.transform.localPosition.y <= -1.1f && !isActive)
        {
            isActive = true;
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            LeanTween.moveLocalY(gameObject, -1.65f, 0.5f).setOnComplete(() =>
            {
                hoockItem.GetComponent<Collider>().enabled = true;
                hoock.SetActive(true);
            });
            // The collider and the component are disabled at once, before the tween ends; through
            // OnDisable, this also drops the drag subscription.
            gameObject.GetComponent<Collider>().enabled = false;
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
        // For example, a chain at y -0.9 grabbed at y -0.7 gets a y offset of -0.2.
        offset = transform.position - v;
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        isBtnActive = false;
    }
}
