/*
 * Opens the door once every barrel reports isRight; otherwise a click only plays sndDz. While
 * isActive is true (Door066Key sets it), Update advances tutorial states 5 to 9 as the first four
 * barrels line up in order. Opening also records progress in PlayerPrefs and disables the loupe's
 * collider.
 */
using UnityEngine;

public class Door066Button : MonoBehaviour {
    public GameObject[] barrel;
    public RoomController controller;
    public GameObject loupe;
    public bool isActive;
    private GameManager gameManager;
    private Door066Barrel[] barrels;

    void Start() {
        gameManager = GameManager.Instance;
        barrels = new Door066Barrel[barrel.Length];
        for (int i = 0; i < barrel.Length; i++) {
            barrels[i] = barrel[i].GetComponent<Door066Barrel>();
        }
        // After the components are cached, barrels is the only collection used; the GameObject
        // array is dropped.
        barrel = null;
    }

    public void ClickOpenButton() {
        for (int i = 0; i < barrels.Length; i++) {
            if (!barrels[i].isRight) {
                AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
                return;
            }
        }
        controller.tutorialAnimator.SetInteger("State", 0);
        controller.OpenDoor();
        ExtractItem();
        isActive = false;
        // LastOpenedRoomID only ever increases: a stored 70 stays, while a stored 66 or a missing
        // key (default 1) becomes 67.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 67) {
            PlayerPrefs.SetInt("LastOpenedRoomID", 67);
        }
        PlayerPrefs.SetInt("Room067State", 1);
        PlayerPrefs.Save();
    }

    void Update() {
        if (barrels != null) {
            if (isActive) {
                // The checks are nested, so the state counts leading correct barrels: barrels 0
                // and 1 right but 2 wrong gives state 7. This assumes at least four barrels.
                if (barrels[0].isRight) {
                    controller.tutorialAnimator.SetInteger("State", 6);
                    if (barrels[1].isRight) {
                        controller.tutorialAnimator.SetInteger("State", 7);
                        if (barrels[2].isRight) {
                            controller.tutorialAnimator.SetInteger("State", 8);
                            if (barrels[3].isRight) {
                                controller.tutorialAnimator.SetInteger("State", 9);
                            }
                        }
                    }
                }
                else {
                    controller.tutorialAnimator.SetInteger("State", 5);
                }
            }
        }
    }

    public void ExtractItem() {
        // Acts only if the door state already reads Open; loupe may be unassigned.
        if (gameManager.GetDoorState() == GameManager.DoorState.Open) {
            if (loupe != null) {
                loupe.GetComponent<Collider>().enabled = false;
            }
        }
    }
}
