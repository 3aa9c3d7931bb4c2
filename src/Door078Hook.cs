/*
 * Catches the bucket when it comes within one unit of the hook. The distance is checked every
 * frame. On a catch, the bucket's tweens are cancelled, its script, drag item and collider are
 * switched off, and it is snapped to a fixed local position.
 */
using UnityEngine;

public class Door078Hook : MonoBehaviour {
    public GameObject bucket;
    private GameManager gameManager;
    public bool isUsed;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
	// Update is called once per frame
	void Update () {
        if(Vector3.Distance(transform.position, bucket.transform.position) < 1f) {
            // Cancelling first stops a running fall tween from moving the bucket after the snap
            // below.
            LeanTween.cancel(bucket);
            AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
            // Setting this flag also makes Door078Bucket.OnRelease skip its fall.
            bucket.GetComponent<Door078Bucket>().isUsed = true;
            bucket.GetComponent<Door078Bucket>().enabled = false;
            bucket.GetComponent<tk2dUIDragItem>().enabled = false;
            bucket.GetComponent<Collider>().enabled = false;
            bucket.transform.localPosition = new Vector3(0, -1.7f, -2f);
            isUsed = true;
        }
	}
}
