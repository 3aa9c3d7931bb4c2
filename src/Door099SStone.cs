/*
 * While room 99 is active, holding the device tilted left (acceleration x at or below -0.5) for
 * more than 1.5 seconds slides the stone to local x 0.7. The slide then enables the stone's
 * collider and disables this component. Short breaks in the tilt are tolerated, because the
 * accumulated time resets only after 0.5 seconds out of the tilt.
 */
using UnityEngine;

public class Door099SStone : MonoBehaviour {

    private GameManager gameManager; // GameManager game object.

    private float elapsedTime;
    /// <summary>
    /// Time spent out of the tilt, used to decide when elapsedTime is reset.
    /// </summary>
    private float elapsedResetTime;
    private float timeToShake = 1.5f;
    public RoomController roomController;

    private bool isUsed;

    private void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    private void Update() {
        if (gameManager.GetActiveRoomId() == 99) {
            if (Input.acceleration.x <= -0.5f) {
                elapsedResetTime = 0.0f;
                elapsedTime += Time.deltaTime;
                // isUsed stops the slide from restarting while its 0.5 second tween runs, because
                // the component is disabled only when the tween completes.
                if (elapsedTime > timeToShake && !isUsed) {
                    isUsed = true;
                    roomController.tutorialAnimator.SetInteger("State", 0);
                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                    LeanTween.moveLocalX(gameObject, 0.7f, 0.5f).setOnComplete(() => {
                        GetComponent<Collider>().enabled = true;
                        roomController.tutorialAnimator.SetInteger("State", 2);
                        enabled = false;
                    });
                }
            } else {
                // For example, 1.0 second of tilt followed by 0.3 seconds level and then more tilt
                // resumes from 1.0. Staying level for 0.6 seconds resets the count to 0.
                elapsedResetTime += Time.deltaTime;
                if (elapsedResetTime > 0.5f) {
                    elapsedTime = 0.0f;
                    elapsedResetTime = 0.0f;
                }
            }
        }
    }
}
