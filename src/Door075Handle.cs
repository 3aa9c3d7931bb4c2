/*
 * A click sets the handle's animator to state 1 and disables both its own collider and the key's
 * collider, which Door075Ghost.HideGhost had enabled, so neither can be clicked again. It then
 * plays the touch and fear sounds, with no door-state check.
 */
using UnityEngine;

public class Door075Handle : MonoBehaviour {

    private GameManager gameManager;
    public Animator animator;
    public GameObject key;
    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickHandle() {
		animator.SetInteger ("State", 1);
        gameObject.GetComponent<Collider>().enabled = false;
        key.GetComponent<Collider>().enabled = false;

        AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
        AudioSource.PlayClipAtPoint(gameManager.sndFear, Camera.main.transform.position);
    }
}
