/*
 * Shows the room 11 action hint once room 11 becomes active and hides it on each frame the
 * tutorial animator's local x is below 10. The null checks let the component run with no hint
 * animator assigned.
 */
using UnityEngine;

public class Door011ActionHint : MonoBehaviour {
    public Animator actionHint;
    private bool hint;
    private GameManager gameManager;
    public RoomController roomController;

    // Use this for initialization
    void Start () {
        gameManager = GameManager.Instance;
    }

    void Update()
    {
        if (gameManager.GetActiveRoomId() == 11)
        {
            if (!hint)
            {
                if (actionHint != null)
                {
                    actionHint.SetInteger("ActionHint", 1);
                }
                hint = true;
            }
            if (roomController.tutorialAnimator.transform.localPosition.x < 10f)
            {
                if (actionHint != null)
                {
                    actionHint.SetInteger("ActionHint", 0);
                }
            }
        }
    }
}
