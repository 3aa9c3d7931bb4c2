// The host's part of the engine stand-in: the frame loop, the one finger that presses and drags
// tk2d UI items (and shows in Input.touches), and clearing the world between runs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>The fixed step of one frame, in seconds.</summary>
    public static float frameTime = 0.02f;
    internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
    static tk2dUIItem pressed;
    static bool fingerDown;

    /// <summary>Runs frames: Starts, the UI manager's input update while a touch is held, Updates, due Invokes, tweens.</summary>
    public static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            Time.deltaTime = frameTime;
            Time.time += frameTime;
            RunStarts();
            if (fingerDown && tk2dUIManager.Instance__NoCreate != null) tk2dUIManager.Instance.InputUpdate();
            foreach (var m in MonoBehaviour.live.ToList())
                if (m.Running && m.started) m.Send("Update");
            foreach (var call in invokes.Where(c => c.due <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.target) call.target.Send(call.method);
            }
            LeanTween.Advance(frameTime);
            if (Input.touches.Length > 0)
            {
                TouchPhase phase = Input.touches[0].phase;
                if (phase == TouchPhase.Ended) Input.touches = new Touch[0];
                else if (phase != TouchPhase.Stationary) SetTouch(TouchPhase.Stationary, Input.touches[0].position);
            }
        }
    }

    /// <summary>Start runs once, before anything else that frame reaches the behaviour (an Update or a touch).</summary>
    static void RunStarts()
    {
        foreach (var m in MonoBehaviour.live.ToList())
            if (m.Running && !m.started) { m.started = true; m.Send("Start"); }
    }

    /// <summary>A finger lands in a frame after the last one lifted, and after pending Starts.</summary>
    static void Land()
    {
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended) Step();
        RunStarts();
    }

    /// <summary>Runs frames for at least the given seconds.</summary>
    public static void Wait(float seconds) { Step((int)Math.Ceiling(seconds / frameTime - 1e-4)); }

    static void SetTouch(TouchPhase phase, Vector2 position)
    {
        Input.touches = new[] { new Touch { phase = phase, position = position } };
        Input.mousePosition = position;
        if (pressed) pressed.Touch = new tk2dUITouch { position = position };
    }

    static Vector2 ScreenPoint(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

    /// <summary>Puts the finger down on a world point: the nearest collider there takes it, if it has a UI item.</summary>
    public static bool Down(Vector3 worldPoint)
    {
        Land();
        Physics.Raycast(new Ray(worldPoint), out RaycastHit hit, float.PositiveInfinity);
        pressed = hit.collider != null ? hit.collider.GetComponent<tk2dUIItem>() : null;
        fingerDown = true;
        SetTouch(TouchPhase.Began, ScreenPoint(worldPoint));
        if (pressed) pressed.Press();
        return pressed != null;
    }

    /// <summary>Puts the finger down on the item's object; returns false when the item cannot take a touch.</summary>
    public static bool Down(GameObject target)
    {
        tk2dUIItem item = target.GetComponent<tk2dUIItem>();
        if (item == null || !item.Reachable) return false;
        Land();
        pressed = item;
        fingerDown = true;
        SetTouch(TouchPhase.Began, ScreenPoint(target.transform.position));
        item.Press();
        return true;
    }

    /// <summary>Moves the held finger to a world point.</summary>
    public static void Move(Vector3 worldPoint)
    {
        SetTouch(TouchPhase.Moved, ScreenPoint(worldPoint));
    }

    /// <summary>Lifts the finger: the held item is released, and clicked when the finger is still over it.</summary>
    public static void Up()
    {
        tk2dUIItem item = pressed;
        Vector2 at = Input.touches.Length > 0 ? Input.touches[0].position : Vector2.zero;
        SetTouch(TouchPhase.Ended, at);
        fingerDown = false;
        pressed = null;
        if (item) item.Release(item.Reachable && item.GetComponent<Collider>().Contains(Camera.main.ScreenToWorldPoint(at)));
    }

    /// <summary>Taps the item on the object: down, one frame, up. Returns false when it cannot take a touch.</summary>
    public static bool Tap(GameObject target)
    {
        if (!Down(target)) return false;
        Step();
        Up();
        return true;
    }

    /// <summary>Presses an item, drags it to a world point over some frames, and lets go.</summary>
    public static bool Drag(GameObject target, Vector3 to, int frames = 10)
    {
        if (!Down(target)) return false;
        Vector3 from = target.transform.position;
        for (int i = 1; i <= frames; i++)
        {
            Move(Vector3.Lerp(from, to, i / (float)frames));
            Step();
        }
        Up();
        Step();
        return true;
    }

    /// <summary>Empties the world: objects, behaviours, Invokes, tweens, input, time and played sounds.</summary>
    public static void Reset()
    {
        foreach (var g in GameObject.all.ToList()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
        GameObject.all.Clear();
        MonoBehaviour.live.Clear();
        invokes.Clear();
        LeanTween.tweens.Clear();
        Input.touches = new Touch[0];
        Input.acceleration = Vector3.zero;
        pressed = null;
        fingerDown = false;
        Time.time = 0;
        AudioSource.played.Clear();
    }
}
