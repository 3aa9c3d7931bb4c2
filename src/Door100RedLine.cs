/*
 * Has two roles. While room 100 is active, Update starts the head and paw animations and the sound
 * object once, then each frame fades the background audio down and this room's sound up.
 * CutRedLine lets the scissors, used while the door is closed, be removed from the inventory and
 * fades the red line out.
 */
using UnityEngine;

public class Door100RedLine : MonoBehaviour {

    private GameManager gameManager; // GameManager game object.
    public RoomController controller; // RoomController object.

    public Animator helpAnimator;
    public Animator headAnimator;
    public Animator pawAnimator;
    public GameObject sound;
    public GameObject bgSound;
    /// <summary>
    /// Makes the one-time setup in Update run only on the first frame in room 100.
    /// </summary>
    private bool isActive;

    private void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void CutRedLine() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.gameObject.name.Equals("Scissors")) {
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                LeanTween.alpha(this.gameObject, 0, 0.5f);
            }
        } 
    }

    private void Update() {
        if(gameManager.GetActiveRoomId() == 100) {
            if (!isActive) {
                isActive = true;
                // Replaces any inspector value with the object found by this name.
                bgSound = GameObject.Find("BackgroundAudio");
                headAnimator.enabled = true;
                pawAnimator.enabled = true;
                sound.SetActive(true);
            }
            // The background drops by 1 per second and the room sound rises by 0.6 per second.
            // Starting from a background volume of 1, this takes about one second and raises the
            // room sound by about 0.6. Once the background reaches 0, the room sound stops rising.
            if (bgSound.GetComponent<AudioSource>().volume > 0) {
                bgSound.GetComponent<AudioSource>().volume -= 1f * Time.deltaTime;
                sound.GetComponent<AudioSource>().volume += 0.6f * Time.deltaTime;
            }
        }
    }
}
