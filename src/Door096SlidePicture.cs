/*
 * Lets the player drag a picture sideways. Once it is pulled far enough left, it slides off, plays
 * a sound and deactivates. OnEnable hooks the tk2d item's down and release events. ButtonDown
 * subscribes UpdateBtnPosition to the manager's input update and stores the grab offset, and
 * ButtonRelease unsubscribes it. isBtnActive prevents a double subscription and lets OnDisable
 * remove the handler if the object is turned off while held.
 */
using UnityEngine;

public class Door096SlidePicture : tk2dUIBaseItemControl {

    public tk2dUIManager uiManager; // UIManager ref.
    private bool isBtnActive; // Button state.

    private GameManager gameManager; // GameManager game object.
    public RoomController controller; // RoomController object.

    /// <summary>
    /// Set in ButtonDown so that the picture keeps its place relative to the finger during the
    /// drag.
    /// </summary>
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
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    /// <summary>
    /// Called on every tk2d input update while the picture is held. Only x follows the touch,
    /// because y and z are restored.
    /// </summary>
    private void UpdateBtnPosition()
    {
        
        // Get the origin position.
        Vector3 virtualTouchPos = CalculateNewPos();

        // Move item and restore origin position values.
        virtualTouchPos.y = transform.position.y;
        virtualTouchPos.z = transform.position.z;
        transform.position = virtualTouchPos;

        // Move Limits.
        if (uiItem.transform.localPosition.x > -1.85f) {
            uiItem.transform.localPosition = new Vector3(-1.85f, 0.95f, -4);
        }

        // At local x -2 or less the picture tweens to -3 by itself, and the tutorial moves to
        // state 2 when the tween ends. Disabling the component here triggers OnDisable, which
        // detaches the drag.
        if (uiItem.transform.localPosition.x <= -2f) {
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            LeanTween.moveLocalX(gameObject, -3, 0.5f).setOnComplete(() => {
                controller.tutorialAnimator.SetInteger("State", 2);
                gameObject.SetActive(false);
            });
            enabled = false;
        }
    }

    private Vector3 CalculateNewPos()
    {
        Vector2 screenPos = uiItem.Touch.position;
        Camera UICamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The z passed in is the camera-to-picture depth, so the touch maps onto the picture's
        // plane.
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
        // Cleared so the measurement is the raw touch point. For example, with the picture at x
        // -1.9 and the touch at -1.5, offset.x becomes -0.4.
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
