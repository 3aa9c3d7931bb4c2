using UnityEngine;

/// <summary>
/// Draggable fox in room 53. It moves only vertically. Raising it to local y -2 or higher sends it
/// away, turns the heart to half and makes the nut clickable.
/// </summary>
public class Door053Fox : tk2dUIBaseItemControl
{
    private bool isBtnActive = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject heart,nut;

    /// <summary>
    /// The gap between the fox and the touch at press time, so the fox does not jump under the
    /// finger.
    /// </summary>
    private Vector3 offset = Vector3.zero;

    //При запуске сцены...
    void Start()
    {
        //При старте любой сцены, мы должны получить доступ
        //к главному менеджеру игры (Тэг "GameManager")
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

        // If the fox is disabled mid-drag, the per-frame handler is removed here, because
        // ButtonRelease may never come.
        if (isBtnActive)
        {
            // manager could've been destroyed before the button
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    private void UpdateBtnPosition()
    {
        Vector3 newPos = CalculateNewPos();
        // x and z are kept, so only y follows the finger.
        newPos.x = transform.position.x;
        newPos.z = transform.position.z;
        transform.position = newPos;

        //если сел на указатель
        if (uiItem.transform.localPosition.y < -2.3f)
        {
            // Below local y -2.3 the fox is pinned at (1.6, -2.3). For example, a drag to -2.6 is
            // set back to -2.3.
            uiItem.transform.localPosition = new Vector3(1.6f, -2.3f, 0f);
        }
        // Setting enabled to false runs OnDisable, which unhooks this method, so the leaving
        // sequence starts once.
        if (uiItem.transform.localPosition.y >= -2f)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
            controller.tutorialAnimator.SetInteger("State", 0);
            LeanTween.moveLocalY(gameObject, -1.2f, 0.5f).setOnComplete(() =>
            {
                // Invoke finds FoxLeave by its name string.
                Invoke("FoxLeave", 0.5f);
            });
            enabled = false;
        }
    }

    private void FoxLeave()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
        LeanTween.alpha(gameObject, 0, 1f).setOnComplete(() =>
        {
            controller.tutorialAnimator.SetInteger("State", 2);
            heart.GetComponent<tk2dSprite>().SetSprite("HalfHeart");
            nut.GetComponent<Collider>().enabled = true;
        });
    }

    private Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth is the fox's z distance from the UI camera, so the point lands on the fox's
        // plane.
        Vector3 newPos = uiCamera.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y,
                               transform.position.z - uiCamera.transform.position.z));
        // ignore z
        newPos.z = transform.position.z;
        // apply initial touch offset
        newPos += offset;
        return newPos;
    }

    // Triggered when a button is pressed
    public void ButtonDown()
    {
        // The guard adds the input handler only once, even if ButtonDown fires twice.
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;

        // since the mouse/touch position is slightly offset, capture the initial offset
        // and apply it when we set the new position
        offset = Vector3.zero;
        // offset was just zeroed, so this returns the bare touch point.
        Vector3 touchPos = CalculateNewPos();

        offset = transform.position - touchPos;
    }

    // Triggered when a button is released
    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }

}
