/*
 * Raises one pin and judges whether the ball sits under it. The pin tweens to local Y -0.2 and
 * keeps its X. When the move ends, the ball's collider is turned back on and the ball's X is
 * compared with the pin's. The result goes to Door080Controller by changing its switches and
 * calling Checks.
 */
using UnityEngine;
using tk2dRuntime.TileMap;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Door080Pin : MonoBehaviour
{
    public float posX;

    public GameObject ball;

    public Door080Controller checkController;

    public GameObject pin1;
    public GameObject pin2;
    public GameObject pin3;

    public RoomController controller;

    private GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void UpPin()
    {
        // All three pin colliders are turned off first, so no pin can be raised while this 0.5 s
        // move runs.
        pin1.GetComponent<Collider>().enabled = false;
        pin2.GetComponent<Collider>().enabled = false;
        pin3.GetComponent<Collider>().enabled = false;
        posX = transform.localPosition.x;
        LeanTween.moveLocal(gameObject, new Vector2(posX, -0.2f), 0.5f).setOnComplete(() =>
        {
            ball.GetComponent<Collider>().enabled = true;
            CheckBall();
        });
    }

    private void CheckBall()
    {
        // A hit needs the ball's local X within 0.1 of the pin's, bounds included. With the pin at
        // 0.3, a ball at 0.38 counts and one at 0.45 does not.
        if (ball.transform.localPosition.x <= transform.localPosition.x + 0.1f
            && ball.transform.localPosition.x >= transform.localPosition.x - 0.1f)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
            checkController.switches++;
            checkController.Checks();
        }
        else
        {
            AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
            // A miss forces switches to 4, which Checks treats as a reset of the whole puzzle.
            checkController.switches = 4;
            checkController.Checks();
        }
    }
}
