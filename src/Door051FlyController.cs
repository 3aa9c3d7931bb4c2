/*
 * Flies the object in an endless loop: it saves its starting local pose on Start, moves to
 * secondPosition, turns to secondRotation, moves on to endPosition, waits one second, snaps back
 * to the saved pose and starts again.
 */
using UnityEngine;

public class Door051FlyController : MonoBehaviour
{
    //координаты и посещения первой мухи(вторая и третья добавляются)
    private Vector3 startPosition, startRotation;
    public Vector3 secondPosition, secondRotation, endPosition;
    public float speed1, speed2;

    // Use this for initialization
    void Start()
    {
        startPosition = gameObject.transform.localPosition;
        startRotation = gameObject.transform.localEulerAngles;
        MoveFly();
    }

    private void MoveFly()
    {
        // speed1 and speed2 are passed to the tweens as durations in seconds, so a larger value
        // makes that leg slower.
        LeanTween.moveLocal(gameObject, secondPosition, speed1).setOnComplete(() =>
        {
            transform.localEulerAngles = secondRotation;
            LeanTween.moveLocal(gameObject, endPosition, speed2).setOnComplete(() =>
            {
                Invoke("Timer", 1f);
            });
        });
    }

    private void Repeat()
    {
        MoveFly();
    }

    private void Timer()
    {
        transform.localPosition = startPosition;
        transform.localEulerAngles = startRotation;
        Repeat();
    }
}
