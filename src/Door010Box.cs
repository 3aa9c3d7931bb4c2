/*
 * When any collider enters this trigger, plays a tick, hides the weight, switches the box sprite
 * to Smashed_box and shows the key. The trigger can only fire while the box's collider is enabled,
 * and Door010Weight switches a box collider by the weight's position.
 */
using UnityEngine;

public class Door010Box : MonoBehaviour {

    public GameObject weight;
    private GameManager gameManager;
    public tk2dSprite sprite;
    public GameObject key;
    public Door010Weight weight_info;
    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnTriggerEnter()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
        weight.SetActive(false);
        sprite.SetSprite("Smashed_box");
        key.SetActive(true);

    }

}
