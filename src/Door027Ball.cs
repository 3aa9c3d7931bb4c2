/*
 * Stops the ball's Animator and fades in the ghost over 0.5 s. Once the ghost is visible, the
 * tutorial moves to state 2 and this object's collider and script are switched off, so the ball no
 * longer receives collider input.
 */
using UnityEngine;

public class Door027Ball : MonoBehaviour
{
    GameManager gameManager;
    public Animator ball;
    public GameObject gost;
    public RoomController controller;

    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    #endregion

    #region Methods
    public void StopMove()
    {
        ball.enabled = false;
        gost.SetActive(true);
        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
        LeanTween.alpha(gost, 1, 0.5f).setOnComplete(()=> 
        {
            controller.tutorialAnimator.SetInteger("State", 2);
            gameObject.GetComponent<Collider>().enabled = false;
            enabled = false;
        });
    }
    #endregion
    
}
