/*
 * Lets the ball be picked up and dropped. Pressing hides its shadow with a click; releasing drops
 * the ball back to local height -1.7 and restores the shadow and the collider when it lands.
 */
using UnityEngine;

public class Door057Ball : MonoBehaviour
{

    public GameObject shadow;

    private Vector2 transforms;

    private GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // Only x and y of the starting position are kept, and the fall time is measured from this
        // point.
        transforms = gameObject.transform.position;
    }

    public void OnDown()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
        shadow.SetActive(false);
    }

    public void OnRelease()
    {
        // The collider is off during the fall, so the ball cannot be grabbed while it is still
        // moving.
        GetComponent<Collider>().enabled = false;
        // The duration is the distance from the start divided by 3; for example, a ball 1.5 units
        // away falls in 0.5 seconds.
        LeanTween.moveLocalY(gameObject, -1.7f, Vector2.Distance(transforms, gameObject.transform.position) / 3).setOnComplete(() =>
        {
            AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
            shadow.SetActive(true);
            GetComponent<Collider>().enabled = true;
        });
    }
}
