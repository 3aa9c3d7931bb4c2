using UnityEngine;

public class Door093TillPhone : MonoBehaviour
{
	private GameManager gameManager;
	private float elapsedTime;
    private float elapsedResetTime;
	public RoomController roomController;
	private bool isUsed;
    /// <summary>
    /// Seconds of accumulated tilt needed.
    /// </summary>
    private float timeToShake = 1.5f;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Update () {
	    if (gameManager.GetActiveRoomId() == 93)
	    {   
	        // A frame counts as tilted when acceleration x is -0.5 or lower. Each tilted frame
	        // clears the reset timer.
	        if (Input.acceleration.x <= -0.5f)
	        {
                elapsedResetTime = 0;
                elapsedTime += Time.deltaTime;
                if (elapsedTime > timeToShake && !isUsed)
                {
                    isUsed = true;
	                roomController.tutorialAnimator.SetInteger("State", 0);
                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                    LeanTween.moveLocalX(gameObject,0, 1).setOnComplete(delegate
	                {
	                    roomController.tutorialAnimator.SetInteger("State", 2);
                        gameObject.GetComponent<PickedItem>().enabled = true;
	                });
	                // Disabling stops Update so the release runs once. The tween callback still
	                // runs afterwards.
	                enabled = false;
	            }
	        }
	        else
	        {
                elapsedResetTime += Time.deltaTime;

                // Example: 1 s tilted, 0.3 s level, then 0.6 s tilted triggers the release. The
                // 0.3 s lapse stays under 0.5 s, so 1.6 s accumulates.
                if (elapsedResetTime > 0.5f)
	            {
	                elapsedTime = 0;
                    elapsedResetTime = 0;
                }
	        }
	    }
	}
}
