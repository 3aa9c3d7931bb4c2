/*
 * Drops the balalaika from the roof when the device is shaken while room 63 is active. Update
 * reads the accelerometer every frame and calls DropBalalaika once the magnitude reaches the
 * threshold. DropBalalaika hides the roof part, then moves and rotates this object down. When the
 * move ends, it enables the PickedItem so the balalaika can be collected and sets tutorial state
 * 2.
 */
using UnityEngine;

public class Door063ShakePhone : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    private bool isUse;
    public GameObject roofPart;

    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void DropBalalaika()
    {
        // Update keeps calling this during the half-second fall until the completion callback
        // disables the component, so isUse keeps the tweens from being started again.
        if (!isUse)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            isUse = true;
            roofPart.SetActive(false);
            LeanTween.moveLocalY(this.gameObject, -2.3f, 0.5f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
                this.gameObject.GetComponent<PickedItem>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 2);
                this.enabled = false;
            });
            // The rotation runs alongside the move, both over 0.5 seconds.
            LeanTween.rotateZ(this.gameObject, -65, 0.5f);
        }
    }

    void Update()
    {
        if (gameManager.GetActiveRoomId() == 63)
        {
            double shakeSensitivity = 2;

            Vector3 acceleration = Input.acceleration;

            float x = acceleration.x;
            float y = acceleration.y;
            float z = acceleration.z;
            // Input.acceleration is measured in units of gravity, so a device at rest reads about
            // 1 and the threshold of 2 takes a shake of roughly twice gravity.
            float magnitude = Mathf.Sqrt(x * x + y * y + z * z);

            if (magnitude >= shakeSensitivity)
            {
                DropBalalaika();
            }

        }
    }
}
