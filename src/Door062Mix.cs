/*
 * Runs the stirring step: a tap with the Spoon active arms stirring, and Update then adds up the
 * time that touches spend moving. Once a second of movement is counted, the spoon is consumed and
 * smoke fades in. After that, the key fades in and gets its collider so it can be picked up. The
 * component disables itself when stirring completes.
 */
using UnityEngine;
using System;

public class Door062Mix : MonoBehaviour
{
    /// <summary>
    /// Seconds of touch movement summed across frames; it is not reset when a touch ends, so
    /// stirring can span several strokes, each re-armed by another Spoon tap.
    /// </summary>
    public float timer;
    public bool isBegan;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject smoke;
    public GameObject key;
    // Awake, not Start: the component stays disabled until the tail is in, while the boiler's
    // taps already send it OnDownButton.
    void Awake ()
    {
        gameManager = GameManager.Instance;
    }

    public void OnDownButton()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Spoon"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
                    isBegan = true;
                }
            }
        }
    }

    void Update()
    {
        if (isBegan)
        {
            foreach (Touch touch in Input.touches)
            {
                // Each moving touch adds deltaTime, so two fingers moving at once fill the timer
                // twice as fast.
                if (touch.phase == TouchPhase.Moved)
                {
                    timer += 1 * Time.deltaTime;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    isBegan = false;
                }
            }
            // One second of accumulated movement, e.g. about sixty moving frames at 60 fps.
            if (timer >= 1)
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndSnake, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                smoke.SetActive(true);
                LeanTween.alpha(smoke, 1f, 0.5f).setOnComplete(() =>
                {
                    LeanTween.alpha(key, 1f, 1).setOnComplete(() =>
                    {
                        controller.tutorialAnimator.SetInteger("State", 8);
                        key.GetComponent<Collider>().enabled = true;
                        isBegan = false;
                    });
                });
                
                
                // Update stops here, so this block runs once; the fade callbacks above still fire
                // afterwards.
                this.enabled = false;
            }
        }
    }
}
