/*
 * One dot of a room 11 trace pattern. Update shows its renderer only while isUsed is true. Used
 * marks the dot and plays a click, and OnUp clears it only while the door sprite's alpha is
 * exactly 1.
 */
using UnityEngine;

public class Door011Spot : MonoBehaviour {

    public bool isUsed;
    /// <summary>
    /// The dot's position in the trace order. Door011Task accepts this spot only when its expected
    /// index, queq, equals this number.
    /// </summary>
    public int sequence_number;
    GameManager gameManager;
    public GameObject door;
    // Use this for initialization
    void Start () {
        gameManager = GameManager.Instance;
    }

    void Update()
    {
        if (isUsed)
        {
            gameObject.GetComponent<Renderer>().enabled = true;
        }
        else {
            gameObject.GetComponent<Renderer>().enabled = false;
        }
    }

    public void Used()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
        isUsed = true;
    }

    public void OnUp()
    {
        if ( door.GetComponent<tk2dSprite>().color.a == 1.0f )
        {
            isUsed = false;
        }
    }
	
}
