/*
 * While room 33 is active, watches for a device shake. The first shake plays a tick, sets the
 * basket to a fixed rotation and position, and tweens the paper out. It then makes the paper
 * clickable and moves the tutorial to state 2.
 */
using UnityEngine;

public class Door033Basket : MonoBehaviour {
    private GameManager gameManager;
    public RoomController controller;
    public GameObject paper;

 

    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        
	}

    private void Rotation()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);

        gameObject.transform.localRotation = new Quaternion(0, 0, 95, 90);
        gameObject.transform.localPosition = new Vector3(2f, -2.45f, 0);
        DropPaper();
        // The paper's collider is enabled right away, while its 0.4 s tweens are still running.
        paper.GetComponent<Collider>().enabled=true;
        controller.tutorialAnimator.SetInteger("State", 2);
    }

    private void DropPaper()
    {
                
        LeanTween.rotateLocal(paper, new Vector3(0, 0, -280), 0.4f);
        LeanTween.moveLocalY(paper, 1f, 0.4f);
    }

    void Update()
    {
        // Shakes in other rooms are ignored, so the basket cannot tip before this room is shown.
        if (gameManager.GetActiveRoomId() == 33)
        {
            double Limit = 2.0;
            Vector3 dir = Input.acceleration;
            float x = dir.x;
            float y = dir.y;
            float z = dir.z;
            float magnitude = Mathf.Sqrt(x * x + y * y + z * z);
            // Acceleration is measured in g and reads about 1 at rest, so 2 requires a shake.
            if (magnitude >= Limit)
            {
                Rotation();
                // Disabled after the first trigger so the basket tips only once.
                this.enabled = false;
            }

        }
        
    }
    
}
