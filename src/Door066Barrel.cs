/*
 * Holds one barrel of a combination lock. Each ChangePosition call moves it to the next of three
 * heights while keeping its starting local X. isRight records whether its step number equals
 * rightPos, and Door066Button reads that flag.
 */
using UnityEngine;

public class Door066Barrel : MonoBehaviour {
    public float rightPos;
    public bool isRight;
    public int pos;
    private float posX;

    void Start() {
        posX = transform.localPosition.x;
        CheckPos();
    }

    public void ChangePosition() {
        // The cycle is 1→2→3→1, placing the barrel at y 0.65, 0.9 and then 0.4; any other pos
        // value leaves it in place.
        switch (pos) {
            case 1:
                transform.localPosition = new Vector3(posX, 0.65f, -1);
                pos++;
                break;
            case 2:
                transform.localPosition = new Vector3(posX, 0.9f, -1);
                pos++;
                break;
            case 3:
                transform.localPosition = new Vector3(posX, 0.4f, -1);
                pos = 1;
                break;
            default:
                break;
        }
        CheckPos();
    }

    private void CheckPos() {
        // The int pos is compared with the float rightPos, so a rightPos such as 2.5 never
        // matches.
        if (pos == rightPos) {
            isRight = true;
        } else
            isRight = false;
    }
}
