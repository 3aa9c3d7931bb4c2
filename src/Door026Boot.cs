/*
 * Drops the boot when the device is shaken while room 26 is the active room. Update measures the
 * length of Input.acceleration each frame. At 2 g or more it runs Rotate once and disables itself,
 * so a shake triggers only one drop. Rotate lowers and tilts the boot and enables its PickedItem
 * component, and after the 0.8 s move it plays a tick and sets tutorial state 2.
 */
using UnityEngine;

public class Door026Boot : MonoBehaviour
{
    GameManager gameManager;
    public RoomController controller;

    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    #endregion

    #region Methods
    private void Rotate()
    {
        LeanTween.moveLocalY(gameObject, -2.5f, 0.8f).setOnComplete(()=> 
        {
            AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
            controller.tutorialAnimator.SetInteger("State", 2);
        });
        LeanTween.rotateZ(gameObject, 69, 0.85f);
        GetComponent<PickedItem>().enabled = true;
    }
    #endregion

    #region Shake
    private void Update()
    {
        if(gameManager.GetActiveRoomId() == 26)
        {
            // Example: a reading of (1.5, 1.5, 0) has a length of about 2.12, which is enough to
            // trigger.
            double threshold = 2.0;
            
            // Get the acceleration on each axis
            Vector3 acceleration = Input.acceleration;

            // Merge those three values into one
            float sqrMagn = acceleration.x * acceleration.x
                + acceleration.y * acceleration.y
                + acceleration.z * acceleration.z;
            
            // Square root the value
            var value = Mathf.Sqrt(sqrMagn);
            
            // If the shake was greater than the threshold
            if (value >= threshold)
            {
                Rotate();
                enabled = false;

                return;
            }
        }
    }
    #endregion
}
