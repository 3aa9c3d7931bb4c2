/*
 * In room 34, measures how long the device stays tilted. Once that passes one second, the hand
 * tweens down, the listed items become clickable, and this component switches itself off. It also
 * shows an action hint on entering the room and hides it whenever the tutorial animator's local x
 * is below 10.
 */
using UnityEngine;

public class Door034Hand : MonoBehaviour {
    public GameObject hand;
    public GameObject[] items;
    public RoomController controller;

    private float tiltTime;
    private GameManager gameManager;
    private bool isBusy;
    public Animator actionHint;
    private bool hint;


    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update ()
    {
        if (gameManager.GetActiveRoomId() == 34)
        {
            // hint makes the hint start only on the first frame in the room, not on every frame.
            if (!hint) {
                actionHint.SetInteger("ActionHint", 1);
                hint = true;
            }
            // Checked every frame, so the hint is cleared again whenever the tutorial object sits
            // left of x 10.
            if(controller.tutorialAnimator.transform.localPosition.x<10)
            {                
                actionHint.SetInteger("ActionHint", 0);
            }
            // Tilt with acceleration.y of at least 0.7 must be held; tiltTime counts seconds held and
            // resets whenever the tilt drops. At 60 fps that is about 61 frames.
            if (Input.acceleration.y >= 0.7f)
            {
                tiltTime += Time.deltaTime;
                controller.tutorialAnimator.SetInteger("State", 0);
                // isBusy stops the hand tween from starting again on later frames. The component
                // stays enabled, and tilting may continue, until the tween ends.
                if (tiltTime > 1 && !isBusy)
                {
                    isBusy = true;

                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                    LeanTween.moveLocalY(hand, -1.35f, 0.5f).setOnComplete(() =>
                    {
                        controller.tutorialAnimator.SetInteger("State", 2);
                        actionHint.SetInteger("ActionHint", 0);
                        foreach (GameObject item in items)
                        {
                            item.GetComponent<Collider>().enabled = true;
                        }
                        // Disabled only when the tween ends, so Update keeps running for that half
                        // second while isBusy guards it.
                        this.enabled = false;
                    });
                }
            }
            else if (Input.acceleration.y < 0.7f)
            {
                tiltTime = 0;
                controller.tutorialAnimator.SetInteger("State", 1);
            }
        }          
    }    
}
