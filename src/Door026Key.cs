/*
 * Shakes the key loose in room 26. Update compares the current tilt of Input.acceleration with the
 * reading taken once at Start, and while the angle stays above 25 degrees it accumulates time.
 * After more than 1.5 s of such tilt, with pauses of up to 0.5 s allowed, the key slides to local
 * x 0 and the script disables itself.
 */
using UnityEngine;

public class Door026Key : MonoBehaviour
{
    GameManager gameManager;

    float elapsedTime;
    float elapsedResetTime;
    private Vector3 currentAcceleration = Vector3.zero;
    public RoomController roomController;

    private float timeToShake = 1.5f;

    #region MonoBehaviour
    void Start()
    {
        currentAcceleration = Input.acceleration;
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        roomController = GetComponentInParent<RoomController>();
    }

    void Update()
    {
        if(gameManager.GetActiveRoomId() == 26)
        {
            var angle = Vector3.Angle(currentAcceleration, Input.acceleration);
            if (currentAcceleration.Equals(Input.acceleration))
            {
                angle = 0f;
            }

            if (angle > 25f)
            {
                elapsedResetTime = 0f;

                elapsedTime += Time.deltaTime;
                if (elapsedTime > timeToShake)
                {
                    LeanTween.moveLocalX(gameObject, 0, 0.5f).setOnComplete(()=> 
                    {
                        roomController.tutorialAnimator.SetInteger("State", 6);
                        enabled = false;
                    });
                    
                }
            }
            else
            {
                // Example: 0.3 s of low tilt keeps the accumulated shake time, but past 0.5 s both
                // timers reset to zero.
                elapsedResetTime += Time.deltaTime;
                if (elapsedResetTime > 0.5f) 
                {
                    elapsedTime = 0f;
                    elapsedResetTime = 0;
                }
            }
        }
    }
    #endregion
    
}
