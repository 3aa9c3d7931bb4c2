// Stand-in for 2D Toolkit (tk2d): UI items that take taps and drags, the UI manager's input
// updates, the stock drag item, and sprites chosen by name or id from a collection the scene
// gives (no art: blank placeholders).
using System;
using UnityEngine;

public struct tk2dUITouch
{
    public Vector2 position;
}

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnDown;
    public event Action OnRelease;
    public event Action OnClick;

    /// <summary>The object that the scene's message names are sent to; none when null.</summary>
    public GameObject sendMessageTarget;
    public string SendMessageOnDownMethodName = "";
    public string SendMessageOnUpMethodName = "";
    public string SendMessageOnClickMethodName = "";
    public string SendMessageOnReleaseMethodName = "";

    public tk2dUITouch Touch { get; internal set; }

    /// <summary>A touch reaches the item only while its object is active and its collider is on.</summary>
    internal bool Reachable
    {
        get
        {
            Collider c = GetComponent<Collider>();
            return this && gameObject.activeInHierarchy && c != null && c.enabled;
        }
    }

    internal void Press()
    {
        if (OnDown != null) OnDown();
        Message(SendMessageOnDownMethodName);
    }

    internal void Release(bool over)
    {
        Message(SendMessageOnUpMethodName);
        if (over)
        {
            if (OnClick != null) OnClick();
            Message(SendMessageOnClickMethodName);
        }
        if (OnRelease != null) OnRelease();
        Message(SendMessageOnReleaseMethodName);
    }

    void Message(string method)
    {
        if (sendMessageTarget && !string.IsNullOrEmpty(method)) sendMessageTarget.SendMessage(method);
    }
}

public class tk2dUIManager : MonoBehaviour
{
    static tk2dUIManager instance;

    public static tk2dUIManager Instance
    {
        get
        {
            if (!instance) instance = new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>();
            return instance;
        }
    }

    public static tk2dUIManager Instance__NoCreate { get { return instance ? instance : null; } }

    /// <summary>Raised every frame while a touch is held.</summary>
    public event Action OnInputUpdate;

    public Camera GetUICameraForControl(GameObject control) { return Camera.main; }

    internal void InputUpdate()
    {
        if (OnInputUpdate != null) OnInputUpdate();
    }
}

public abstract class tk2dUIBaseItemControl : MonoBehaviour
{
    public tk2dUIItem uiItem;

    internal override void Attached()
    {
        if (uiItem == null) uiItem = GetComponent<tk2dUIItem>();
    }
}

/// <summary>Moves its object with the touch that holds it, keeping its z.</summary>
public class tk2dUIDragItem : tk2dUIBaseItemControl
{
    Vector3 offset;
    bool dragging;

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
        ButtonRelease();
    }

    public void ButtonDown()
    {
        if (!dragging) tk2dUIManager.Instance.OnInputUpdate += Follow;
        dragging = true;
        offset = transform.position - TouchPoint();
    }

    public void ButtonRelease()
    {
        if (dragging && tk2dUIManager.Instance__NoCreate != null) tk2dUIManager.Instance.OnInputUpdate -= Follow;
        dragging = false;
    }

    void Follow()
    {
        Vector3 p = TouchPoint() + offset;
        p.z = transform.position.z;
        transform.position = p;
    }

    Vector3 TouchPoint()
    {
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        return cam.ScreenToWorldPoint(new Vector3(uiItem.Touch.position.x, uiItem.Touch.position.y, 0));
    }
}

public class tk2dBaseSprite : MonoBehaviour
{
    /// <summary>The sprite collection's names, in id order, as the scene gives them.</summary>
    public string[] spriteNames = new string[0];
    int id;

    public int spriteId { get { return id; } }
    public Color color { get; set; } = Color.white;
    public Vector3 scale { get; set; } = new Vector3(1, 1, 1);

    public void SetSprite(string name)
    {
        int found = Array.IndexOf(spriteNames, name);
        if (found < 0) Debug.Log("Sprite not found in collection: " + name);
        else id = found;
    }

    public void SetSprite(int newId) { id = newId; }
}

public class tk2dSprite : tk2dBaseSprite { }
