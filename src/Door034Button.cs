/*
 * Rotates this button a quarter turn per tap with a sound, and ignores taps while a turn is
 * running.
 */
using UnityEngine;

public class Door034Button : MonoBehaviour {
    private GameManager gameManager;
    /// <summary>
    /// True when the button is free to turn. It is false during the 0.3 s tween and set back to
    /// true when the tween completes.
    /// </summary>
    private bool isBusy = true;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
    public void RotateButton()
    {
        if (isBusy)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
            isBusy = false;
            // The target is the current z angle plus 90. For example, 270 becomes 360.
            LeanTween.rotateZ(gameObject, gameObject.transform.eulerAngles.z + 90, 0.3f).setOnComplete(() => {
                isBusy = true;
            });
        }
        
    }    
}
