// Stand-in for LeanTween: tweens of position, rotation, scale and alpha that run over their
// seconds in the host's frame loop, each calling its completion once at the end.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr
{
    internal GameObject target;
    internal float duration, elapsed;
    internal Action<float> apply;
    internal Action onComplete;

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    /// <summary>The value a tween shows at t; at the end exactly its target.</summary>
    static float Between(float from, float to, float t) { return t >= 1 ? to : from + (to - from) * t; }

    static LTDescr Add(GameObject target, float time, Action<float> apply)
    {
        var tween = new LTDescr { target = target, duration = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.position;
        return Add(go, time, t => go.transform.position = Vector3.Lerp(from, to, t));
    }

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.localPosition;
        return Add(go, time, t => go.transform.localPosition = Vector3.Lerp(from, to, t));
    }

    public static LTDescr moveLocalX(GameObject go, float to, float time)
    {
        float from = go.transform.localPosition.x;
        return Add(go, time, t => { Vector3 p = go.transform.localPosition; p.x = Between(from, to, t); go.transform.localPosition = p; });
    }

    public static LTDescr moveLocalY(GameObject go, float to, float time)
    {
        float from = go.transform.localPosition.y;
        return Add(go, time, t => { Vector3 p = go.transform.localPosition; p.y = Between(from, to, t); go.transform.localPosition = p; });
    }

    public static LTDescr rotateZ(GameObject go, float to, float time)
    {
        float from = go.transform.localEulerAngles.z;
        to = from - ((from - to) % 360 + 540) % 360 + 180; // the short way round; a half turn goes up
        return Add(go, time, t => { Vector3 e = go.transform.localEulerAngles; e.z = Between(from, to, t); go.transform.localEulerAngles = e; });
    }

    public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.localEulerAngles;
        return Add(go, time, t => go.transform.localEulerAngles = Vector3.Lerp(from, to, t));
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.localScale;
        return Add(go, time, t => go.transform.localScale = Vector3.Lerp(from, to, t));
    }

    /// <summary>Fades the object's sprite: its color.a reads back the tweened value.</summary>
    public static LTDescr alpha(GameObject go, float to, float time)
    {
        tk2dSprite sprite = go.GetComponent<tk2dSprite>();
        float from = sprite != null ? sprite.color.a : 1;
        return Add(go, time, t =>
        {
            if (sprite == null) return;
            Color c = sprite.color;
            c.a = Between(from, to, t);
            sprite.color = c;
        });
    }

    /// <summary>Stops the object's tweens without their completions.</summary>
    public static void cancel(GameObject go)
    {
        tweens.RemoveAll(t => ReferenceEquals(t.target, go));
    }

    internal static void Advance(float dt)
    {
        foreach (var tween in tweens.ToList())
        {
            if (!tweens.Contains(tween)) continue;
            if (!tween.target)
            {
                tweens.Remove(tween);
                continue;
            }
            tween.elapsed += dt;
            // A tween whose seconds are used up, to the frames' rounding, ends on its exact target.
            float t = tween.elapsed >= tween.duration - 1e-4f ? 1 : tween.elapsed / tween.duration;
            tween.apply(t);
            if (t >= 1)
            {
                tweens.Remove(tween);
                if (tween.onComplete != null) tween.onComplete();
            }
        }
    }
}
