/*
 * Lets the player turn a handle by dragging. When the handle is swung back to near zero degrees it
 * locks, and one second later the safe door fades out and the open door fades in. OnDown and
 * OnRelease are wired from outside and set isUsed, which Update checks each frame. Once the close
 * branch runs, the component disables itself and the shared GameManager supplies the sounds. The
 * shell's collider is enabled only at the end of the handle's fade, so the shell cannot be used
 * before the door is shown open.
 */
using UnityEngine;
using UnityEngine.UI;
using ItemList;
using UnityEngine.SceneManagement;

public class Door096Handler : MonoBehaviour {

    private GameManager gameManager; // GameManager game object.
    public RoomController controller; // RoomController object.

    // Game objects.
    public GameObject safeDoor;
    public GameObject openDoor;
    public GameObject shell;

    /// <summary>
    /// Unsigned angle in degrees, 0 to 180, between world right and the pointer as seen from the
    /// handle.
    /// </summary>
    private float angle; // Angle at each frame.
    private Vector3 mousePosition; // For mouse position.
    private bool isUsed;

    private void Start () {

        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        
	}

    public void OnDown() {
        isUsed = true;
    }

    public void OnRelease() {
        isUsed = false;
    }

    private void Update () {

        if (isUsed) {
            
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            angle = Vector2.Angle(Vector2.right, mousePosition - transform.position);
            // The sign is chosen from whether the pointer is above the handle, and the result is
            // shifted by 85. For example, a pointer straight above gives 90+85=175, and a pointer
            // straight below gives -90+85=-5, which Unity reads back as 355.
            transform.eulerAngles = new Vector3(0, 0, transform.position.y < mousePosition.y ? angle + 85 : -angle + 85); // Rotation safe down.
            
            // Move to limits.
            if (transform.eulerAngles.z > 82f && transform.eulerAngles.z < 350f) {
                transform.eulerAngles = new Vector3(0, 0, 82f);
            }

            // Close Handler.
            else if (transform.eulerAngles.z >= 0f && transform.eulerAngles.z < 10f) {
                OnRelease();
                GetComponent<Collider>().enabled = false;
                controller.tutorialAnimator.SetInteger("State", 0);
                gameObject.transform.eulerAngles = Vector3.zero;
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
                // Timer is invoked by name one second later.
                Invoke("Timer", 1.0f);
                enabled = false;
            }
        }
    }

    /// <summary>
    /// Completion of the handle's fade hides the handle, enables the shell collider and sets the
    /// tutorial to state 3. The two door fades run at the same time over the same 0.5 seconds.
    /// </summary>
    private void Timer() {
        AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
        LeanTween.alpha(this.gameObject, 0, 0.5f).setOnComplete(() => {
            this.gameObject.SetActive(false);
            shell.GetComponent<Collider>().enabled = true;
            controller.tutorialAnimator.SetInteger("State", 3);
        });
        LeanTween.alpha(safeDoor, 0, 0.5f);
        LeanTween.alpha(openDoor, 1, 0.5f);
    }
}
