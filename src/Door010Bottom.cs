/*
 * Plays the tick sound at the main camera each time anything collides with this object.
 * gameManager is looked up by tag in Start to supply the clip.
 */
using UnityEngine;

public class Door010Bottom : MonoBehaviour {

    private GameManager gameManager;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnCollisionEnter()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
    }

}
