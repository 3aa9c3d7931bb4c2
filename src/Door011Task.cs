/*
 * Tracks one room 11 trace pattern. On each frame in room 11, every moving touch is raycast up to
 * 190 units. Hitting the spot whose sequence_number equals queq marks it used, turns off its
 * collider and advances queq. Hitting any other spot resets every spot in body. Lifting a finger
 * before all spots are used also resets. Once every spot is used, the task is marked done, its
 * renderer is shown, the controller moves on, and this component disables itself.
 */
using UnityEngine;

public class Door011Task : MonoBehaviour {
    public bool isDone;
    public GameObject[] body;
    public Door011Controller controller;
    public int queq;
    public MeshRenderer render;
    private GameManager gameManager;
    public Animator actionHint;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        queq = 0;
    }
	
	// Update is called once per frame
	void Update () {
        if (gameManager.GetActiveRoomId() == 11)
        {
            RaycastHit hitInfo;
            foreach (Touch tc in Input.touches)
            {
                if (tc.phase == TouchPhase.Moved)
                {
                    Ray ray = Camera.main.ScreenPointToRay(tc.position);
                    if (Physics.Raycast(ray, out hitInfo, 190f))
                    {
                        if (hitInfo.collider.GetComponent<Door011Spot>())
                        {
                            if (hitInfo.collider.GetComponent<Door011Spot>().sequence_number == queq)
                            {
                                // The collider is turned off so that a finger resting on this spot
                                // does not hit it again next frame. That second hit would no
                                // longer match queq and would reset the trace.
                                hitInfo.collider.enabled = false;
                                AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                                hitInfo.collider.GetComponent<Door011Spot>().isUsed = true;
                                queq++;
                            }
                            else
                            {
                                // Skipping ahead, for example touching spot 3 while queq is 2,
                                // clears all spots, turns their colliders back on, and restarts
                                // from 0.
                                queq = 0;
                                foreach (GameObject spot in body)
                                {
                                    spot.GetComponent<Collider>().enabled = true;
                                    spot.GetComponent<Door011Spot>().isUsed = false;
                                }
                            }
                        }
                    }
                }

                // Computed inside the touch loop, so the release test below sees the state after
                // this touch's raycast.
                bool check = true;
                foreach (GameObject spot in body)
                {
                    if (spot.GetComponent<Door011Spot>().isUsed == false)
                    {
                        check = false;
                    }
                }
                if (tc.phase == TouchPhase.Ended )
                {
                    if (check == false)
                    {
                        queq = 0;
                        foreach (GameObject spot in body)
                        {
                            spot.GetComponent<Door011Spot>().isUsed = false;
                            foreach (GameObject body1 in body)
                            {
                                body1.GetComponent<Collider>().enabled = true;
                            }
                        }
                    }
                }

            }
            bool check1 = true;
            foreach (GameObject spot in body)
            {
                if (spot.GetComponent<Door011Spot>().isUsed == false)
                {
                    check1 = false;
                }
            }
            // Completion is checked again outside the touch loop, so it is caught on the same
            // frame the last spot is used.
            if (check1)
            {
                isDone = true;
            }
            if (isDone)
            {
                actionHint.SetInteger("ActionHint", 0);
                render.enabled = true;
                controller.TaskChanger();
                // Disabling stops Update, so TaskChanger is called only once for each task.
                enabled = false;
            }
        }
	}
}
