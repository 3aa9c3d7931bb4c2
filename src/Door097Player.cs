/*
 * Opens the player with a tick sound. The object fades to full alpha, the battery item is
 * activated and fades in, and then this object's collider and this component are turned off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Door097Player : MonoBehaviour {

    public GameObject batteryItem;

    private GameManager gameManager; // GameManager game object.
    public RoomController controller; // RoomController object.

    private void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenPlayer() {
        AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
        LeanTween.alpha(gameObject, 1f, 0.3f);
        batteryItem.SetActive(true);
        LeanTween.alpha(batteryItem, 1f, 0.5f);
        GetComponent<Collider>().enabled = false;
        enabled = false;
    }

}
