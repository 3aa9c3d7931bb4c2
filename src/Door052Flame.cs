using UnityEngine;

/// <summary>
/// Fades the flame to 0.8 alpha over 0.5 s on start, and starts its sway.
/// </summary>
public class Door052Flame : MonoBehaviour {


    // Use this for initialization
    void Start ()
    {
        LeanTween.alpha(gameObject, 0.8f, 0.5f);
        MoveFlame();
    }

    /// <summary>
    /// Swings between -5 and 5 degrees, 2 s each way, and repeats.
    /// </summary>
    private void MoveFlame()
    {
            LeanTween.rotateZ(gameObject, -5, 2).setOnComplete(() =>
        {
            LeanTween.rotateZ(gameObject, 5, 2).setOnComplete(() =>
            {
                Repeat();
            });
        });
    }

    private void Repeat()
    {
        MoveFlame();
    }
}
