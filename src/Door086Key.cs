/*
 * When the key appears, it slides to local Y -2.5 over half a second. Only then does it play a
 * tick, turn on its collider so it can be taken, and set tutorial state 7.
 */
using UnityEngine;

public class Door086Key : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
        LeanTween.moveLocalY(gameObject, -2.5f, 0.5f).setOnComplete(() =>
        {
            AudioSource.PlayClipAtPoint(gameManager.sndTick,Camera.main.transform.position);
            GetComponent<Collider>().enabled = true;
            controller.tutorialAnimator.SetInteger("State",7);
        });
    }
    
}
