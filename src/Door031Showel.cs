/*
 * Waits for the device to be shaken, then plays the owl sound and drops the shovel to local y -1
 * while rotating it to 18 degrees. When the drop finishes, the shovel becomes pickable and the
 * tutorial goes to state 3. Door031Rock enables this component after the rock is moved.
 */
using UnityEngine;

public class Door031Showel : MonoBehaviour {
    private GameManager gameManager;
    public RoomController controller;

	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    void Rotate()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndOwl, Camera.main.transform.position);
        LeanTween.moveLocalY(gameObject,-1,0.5f).setOnComplete(() =>
        {
            AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
            controller.tutorialAnimator.SetInteger("State", 3);
            gameObject.GetComponent<PickedItem>().enabled = true;
        });
        LeanTween.rotateZ(gameObject,18,0.5f);
        
    }

    void Update()
    {
        double Limit = 2.0;
        Vector3 dir = Input.acceleration;
        float x = dir.x;
        float y = dir.y;
        float z = dir.z;
        // Input.acceleration is measured in g, so a resting device reads about 1 and reaching 2
        // takes a shake.
        float magnitude = Mathf.Sqrt(x * x + y * y + z * z);
        if(magnitude >= Limit)
        {
            Rotate();
            // Disabled immediately so that one shake triggers the drop only once.
            this.enabled = false;
        }
    }
}
