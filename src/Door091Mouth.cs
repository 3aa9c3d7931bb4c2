/*
 * Lets the player turn an object about its z axis by dragging, and makes a key clickable once the
 * angle comes down to 20 degrees or less. ButtonDown subscribes UpdateBtnPosition to the tk2d UI
 * manager's input update and stores an offset, so the object does not jump on the first frame.
 * Each update then turns the object, holds the angle below a limit, and checks whether it has come
 * down far enough. ButtonRelease and OnDisable unsubscribe, and isBtnActive keeps the handler from
 * being added twice.
 */
using UnityEngine;

public class Door091Mouth : tk2dUIBaseItemControl
{
    public tk2dUIManager uiManager;
    /// <summary>
    /// True while UpdateBtnPosition is subscribed to OnInputUpdate. ButtonRelease and OnDisable
    /// only remove the handler when this is set.
    /// </summary>
    bool isBtnActive;
    private GameManager gameManager;
    public RoomController controller;
    private bool isUsed;
    public GameObject key;

    /// <summary>
    /// Difference between the object's angles and the computed touch value at press time, added to
    /// every later computation.
    /// </summary>
    private Vector3 offset = Vector3.zero;



   // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable() {
        if (uiItem) {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    void OnDisable() {
        if (uiItem) {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }

        if (isBtnActive) {
            if (tk2dUIManager.Instance__NoCreate != null) {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition() {		
        Vector3 pos = CalculateNewPos();
        // Only z comes from the touch computation; x and y keep their current values.
        pos.y = transform.eulerAngles.y;
        pos.x = transform.eulerAngles.x;
        transform.eulerAngles = pos;

        // Euler angles read back as 0 to 360. A value above 46 and below 350 is held at 46, so 120
        // becomes 46. Values from 350 up stand for small negative turns and pass unchanged.
        if (uiItem.transform.eulerAngles.z > 46 && uiItem.transform.eulerAngles.z < 350) {
            uiItem.transform.eulerAngles = new Vector3(0, 0, 46);
        }
        else if (uiItem.transform.eulerAngles.z <= 20)
        {
            // The collider is disabled and ButtonRelease unsubscribes before the tween runs, so no
            // further drag can fight the 0.5 s turn to 0.
            gameObject.GetComponent<Collider>().enabled = false;
            ButtonRelease();
            controller.tutorialAnimator.SetInteger("State", 0);
            LeanTween.rotateZ(gameObject, 0, 0.5f).setOnComplete(
                () => {
                    // The key becomes clickable only after the tween to 0 has ended.
                    key.GetComponent<Collider>().enabled = true;
                    AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
                    controller.tutorialAnimator.SetInteger("State", 2);
                });
        }

    }

    Vector3 CalculateNewPos() {
        Vector3 fingerPos = uiItem.Touch.position;
        Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        Vector3 worldPos = uiCam.ScreenToWorldPoint(new Vector3(fingerPos.z, fingerPos.x, fingerPos.y));
        worldPos = worldPos / 2; //overload by manual calculation just for this painting
        worldPos += offset;
        return worldPos;
    }

    public void ButtonDown() {
        AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
        if (!isBtnActive) {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;

        // The offset is cleared first so pos is the raw touch value. The new offset then maps this
        // touch onto the current angles.
        offset = Vector3.zero;
        Vector3 pos = CalculateNewPos();
        offset = transform.eulerAngles - pos;
    }

    public void ButtonRelease() {
        if (isBtnActive) {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }
}
