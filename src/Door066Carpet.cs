/*
 * Lets the player drag the carpet through a tk2d UI item. Pressing subscribes UpdateBtnPosition to
 * the UI manager's input update, and releasing or disabling removes it. Each update moves the
 * object under the touch while keeping the grab offset and snaps the item back if it passes its
 * origin downward or rightward. Once the item is pulled 0.3 up or left, it plays sndMagic, swaps
 * carpet for carpetPart and disables itself.
 */
using UnityEngine;

public class Door066Carpet : tk2dUIBaseItemControl {
    private bool isBtnActive;
    private Vector3 offset = Vector3.zero;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject carpetPart, carpet;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    private void OnEnable() {
        if (uiItem) {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    private void OnDisable() {
        if (uiItem) {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }
        if (isBtnActive) {
            // Unsubscribes only if a UI manager still exists, reading it through the accessor that
            // does not create one.
            if (tk2dUIManager.Instance__NoCreate != null) {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    private void UpdateBtnPosition() {
        var movePos = CalculateNewPos();
        movePos.z = transform.position.z;
        transform.position = movePos;
        // If either axis crosses the origin, the whole local position resets, so (-0.1, -0.05)
        // becomes (0, 0).
        if (uiItem.transform.localPosition.y < 0.0f || uiItem.transform.localPosition.x > 0.0f) {
            uiItem.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        }
        // Either direction alone is enough: y reaching 0.3 or x reaching -0.3 completes the drag.
        if (uiItem.transform.localPosition.y >= 0.3f || uiItem.transform.localPosition.x <= -0.3f) {
            AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
            controller.tutorialAnimator.SetInteger("State", 2);
            carpetPart.SetActive(true);
            carpet.SetActive(false);
            // Disabling the component runs OnDisable, which detaches the input handler mid-drag.
            enabled = false;
        }
    }

    private Vector3 CalculateNewPos() // updates dragged object position 
    {
        Vector2 screenPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth passed is the camera-to-object distance along z, so the touch maps onto the
        // object's plane.
        Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, transform.position.z - cam.transform.position.z));
        newPos.z = transform.position.z; // fix the new position to the Z of object it is attached to
        newPos += offset;
        return newPos;
    }

    public void ButtonDown() {
        if (!isBtnActive) {
            // The guard prevents a second subscription if ButtonDown fires while a drag is already
            // active.
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;
        // Offset is cleared first so CalculateNewPos returns the raw touch point; the stored
        // difference then stops the object from jumping to the finger.
        offset = Vector3.zero;
        var newPos = CalculateNewPos();
        offset = transform.position - newPos;
    }

    public void ButtonRelease() {
        if (isBtnActive) {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }
}
