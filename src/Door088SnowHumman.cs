/*
 * Each frame, checks whether the loose ball has been brought within 0.3 units of this slot. If so,
 * it hides the ball, shows this snowman part and disables itself, so this fires only once. The
 * check waits until middleBall is shown, or runs at once if none is set, so the parts stack in
 * order. The head slot also enables the bucket's collider.
 */
using System;
using UnityEngine;

public class Door088SnowHumman : MonoBehaviour
{
    public GameObject ball;
    public GameObject middleBall;
    public GameObject bucket;
    private GameManager gameManager;
    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
    }

    private void Update()
    {
        if (middleBall == null || middleBall.GetComponent<Renderer>().enabled)
        {
            if (Vector3.Distance(gameObject.transform.position,ball.transform.position)<.3f)
            {
                // Stops any tween still moving the ball, such as a drop started on release, before
                // the ball is hidden.
                LeanTween.cancel(ball);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch,Camera.main.transform.position);
                ball.SetActive(false);
                gameObject.GetComponent<Renderer>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 2);
                if (gameObject.name.Equals("HeadBall"))
                {
                    bucket.GetComponent<Collider>().enabled = true;
                    // For the head, this replaces the state 2 set just above in the same frame.
                    controller.tutorialAnimator.SetInteger("State", 3);
                }
                GetComponent<Collider>().enabled = false;
                this.enabled = false;
            }
        }
    }
}
