using UnityEngine;

/// <summary>
/// Vertical drag of the window upward. Past local y 0.7 it tweens to 1, then enables the key's
/// collider.
/// </summary>
public class Door098OpenWindow : tk2dUIBaseItemControl {

    public tk2dUIManager uiManager; // UIManager ref.
    private bool isBtnActive; // Button state.

    private GameManager gameManager; // GameManager game object.
    public RoomController controller; // RoomController object.

    public GameObject key;

    private Vector3 offset = Vector3.zero; // The initial drag offset.

    private void Start() {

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
            // Instance__NoCreate keeps teardown from creating a UI manager.
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    private void UpdateBtnPosition()
    {

        // Get the origin position.
        Vector3 virtualTouchPos = CalculateNewPos();

        // Move item and restore origin position values.
        virtualTouchPos.x = transform.position.x;
        virtualTouchPos.z = transform.position.z;
        transform.position = virtualTouchPos;

        // Move Limits.
        if (uiItem.transform.localPosition.y < 0.24f) {
            uiItem.transform.localPosition = new Vector3(2f, 0.24f, 0);
        }

        if (uiItem.transform.localPosition.y >= 0.7f) {
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            LeanTween.moveLocalY(gameObject, 1, 0.5f).setOnComplete(() => {
                controller.tutorialAnimator.SetInteger("State", 3);
                key.GetComponent<Collider>().enabled = true;
            });
            // Disabling runs OnDisable, which drops the drag handlers, so the window stays open.
            enabled = false;
        }
    }

    private Vector3 CalculateNewPos()
    {
        Vector2 screenPos = uiItem.Touch.position;
        Camera UICamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // Depth is the camera-to-object distance, so the point lands on the object's plane.
        Vector3 virtualTouchPos = UICamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, transform.position.z - UICamera.transform.position.z));
        virtualTouchPos.z = this.transform.position.z;
        virtualTouchPos += offset;
        return virtualTouchPos;
    }

    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }

        isBtnActive = true;
        // Offset is cleared first so the raw touch point is measured. Storing position minus touch
        // keeps the grab point instead of snapping to the finger.
        offset = Vector3.zero;
        Vector3 virtualTouchPos = CalculateNewPos();
        offset = transform.position - virtualTouchPos;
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
