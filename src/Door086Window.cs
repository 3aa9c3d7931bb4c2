/*
 * Shuts the window once: plays a sound and fades in the window backing. When the fade ends, it
 * enables the matchbox's collider and sets tutorial state 2. Door086Candle reads isClosed and will
 * not light the candle while it is false.
 */
using UnityEngine;

public class Door086Window : MonoBehaviour
{
    public GameObject windowBack;
    public GameObject matchBox;
    public bool isClosed;
    private GameManager gameManager;
    public RoomController controller;
    
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
    }

    public void ClosedWindow()
    {
        if (!isClosed)
        {
            isClosed = true;
            AudioSource.PlayClipAtPoint(gameManager.sndBlow,Camera.main.transform.position);
            LeanTween.alpha(windowBack, 1, .3f).setOnComplete(() =>
            {
                matchBox.GetComponent<Collider>().enabled = true;
                controller.tutorialAnimator.SetInteger("State",2);
            });
        
        }
    }

}
