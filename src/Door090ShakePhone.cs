/*
 * Drops the bucket when the device is shaken while room 90 is the active room. Update takes the
 * length of Input.acceleration and calls DropBucket when it is 2 or more. DropBucket runs once: it
 * tweens the object to local Y -1.68 and rotation 0, then enables its collider and disables this
 * component so Update stops.
 */
using UnityEngine;

public class Door090ShakePhone : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    private bool isUse;
    
    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
    }

    void DropBucket()
    {
        // Update keeps running during the half-second tween, so isUse blocks repeat drops until
        // the callback disables this component.
        if (!isUse)
        {
            controller.tutorialAnimator.SetInteger("State",0);
            isUse = true;
            LeanTween.moveLocalY(gameObject, -1.68f, .5f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTick,Camera.main.transform.position);
                controller.tutorialAnimator.SetInteger("State",2);
                GetComponent<Collider>().enabled = true;
                this.enabled = false;
            });
		
            LeanTween.rotateZ(gameObject, 0, .5f);
        }

    }

    private void Update()
    {
        if (gameManager.GetActiveRoomId()==90)
        {
            // Input.acceleration is in units of gravity, so a device at rest reads about 1. For
            // example, (1.2, 1.2, 1.0) gives a length of about 1.97, just under this threshold.
            double shakeDetectionThreshold = 2D;
            Vector3 acceleration = Input.acceleration;
            float x = acceleration.x;
            float y = acceleration.y;
            float z = acceleration.z;
            float magnitude = Mathf.Sqrt(x*x+y*y+z*z);

            if(magnitude >= shakeDetectionThreshold){
                DropBucket();
            }
        }

    }
}
