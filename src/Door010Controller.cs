/*
 * While room 10 is active, shows the action hint once and hides it whenever the tutorial
 * animator's local x is below 10. It also watches the device accelerometer for a shake. A reading
 * with magnitude of at least 2 activates the weight and disables this component, so the drop
 * happens once.
 */
using UnityEngine;

public class Door010Controller : MonoBehaviour {
    public GameObject weight;
    private GameManager gameManager;
    public RoomController roomController;
    public Animator actionHint;
    private bool hint;

    // Use this for initialization
    void Start () {
        gameManager = GameManager.Instance;
    }

    void DropBall()
    {
        weight.SetActive(true);
        actionHint.SetInteger("ActionHint", 0);
        enabled = false;
    }

    void Update()
    {
        if (gameManager.GetActiveRoomId() == 10)
        {
            if (!hint)
            {
                actionHint.SetInteger("ActionHint", 1);
                hint = true;
            }
            if (roomController.tutorialAnimator.transform.localPosition.x < 10f)
            {
                actionHint.SetInteger("ActionHint", 0);

            }

            double shakeThreshold = 2;
            Vector3 movement = Input.acceleration;
            float movementX = movement.x;
            float movementY = movement.y;
            float movementZ = movement.z;
            // Input.acceleration is close to length 1 at rest because of gravity, so reaching 2
            // takes a real shake. For example, (1.2, 1.2, 1.0) gives about 1.97, which falls just
            // short.
            float movementAmount = Mathf.Sqrt(movementX * movementX
                                             + movementY * movementY
                                             + movementZ * movementZ);

            if (movementAmount >= shakeThreshold)
            {
                DropBall();
            }
        }
        
    }
}
