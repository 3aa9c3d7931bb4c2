/*
 * Turns a dial while it is held and, after a full turn, unlocks the next step of the room.
 * OnDownClock and OnUpClock set and clear the held flag, each with its own sound. Update advances
 * the angle while the flag is set and brightens the light sprite in steps over the last 80
 * degrees. At 360 it sets the tutorial animator to state 2, turns on the axe object's collider,
 * and switches off the dial's own collider and this script.
 */
using UnityEngine;

public class Door076Arrow : MonoBehaviour {
    public float arrowPosZ, alpha;
    private bool isUsed;
    public GameObject _light, axe;
    public RoomController controller;
    private GameManager gameManager;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OnDownClock(){
        isUsed = true;
        AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
    }

    public void OnUpClock(){
        isUsed = false;
        AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
    }
    // Update is called once per frame
    void Update () {
        if (isUsed) {
            // The angle grows by one degree per held frame, so a full turn needs 360 held frames;
            // it is never wrapped and keeps its value after release.
            arrowPosZ++;
            transform.localEulerAngles = new Vector3(0f, 0f, -arrowPosZ);
        }

        if (arrowPosZ >= 360) {
            controller.tutorialAnimator.SetInteger("State", 2); 
            _light.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            axe.GetComponent<Collider>().enabled = true;
            GetComponent<Collider>().enabled = false;
            enabled = false;
        } else if (arrowPosZ >= 350 && arrowPosZ < 360) {
            _light.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.9f);
        } else if (arrowPosZ >= 340 && arrowPosZ < 350) {
            _light.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.8f);
        } else if (arrowPosZ >= 330 && arrowPosZ < 340) {
            _light.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.7f);
        } else if (arrowPosZ >= 320 && arrowPosZ < 330) {
            _light.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.6f);
        } else if (arrowPosZ >= 310 && arrowPosZ < 320) {
            _light.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
        } else if (arrowPosZ >= 300 && arrowPosZ < 310) {
            _light.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.4f);
        } else if (arrowPosZ >= 290 && arrowPosZ < 300) {
            _light.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.3f);
        } else if (arrowPosZ >= 280 && arrowPosZ < 290) {
            _light.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.2f);
        }
    }
}
