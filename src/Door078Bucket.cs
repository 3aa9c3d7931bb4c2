/*
 * A bucket that drops back down after being released unless it has been hooked. OnDown hides its
 * shadow. OnRelease, while isUsed is false, disables the collider and tweens the local Y to -3.4,
 * then plays a tick, shows the shadow again and re-enables the collider.
 */
using UnityEngine;

public class Door078Bucket : MonoBehaviour {
    public GameObject shadow;
    private Vector2 startPosition;
    private GameManager gameManager;
    public bool isUsed;

        // Use this for initialization
    void Start(){
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        startPosition = gameObject.transform.position;
    }

    public void OnDown () {
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
        shadow.SetActive(false);
    }

	public void OnRelease () {
        if (!isUsed) {
            GetComponent<Collider>().enabled = false;
            // The duration is the 2D world distance from the start point divided by 3, so a bucket
            // released 1.5 units away takes 0.5 seconds.
            LeanTween.moveLocalY(gameObject, -3.4f, Vector2.Distance(startPosition, gameObject.transform.position) / 3f).setOnComplete(() => {
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
                shadow.SetActive(true);
                GetComponent<Collider>().enabled = true;
            }
        );
        }
    }
}
