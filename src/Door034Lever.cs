/*
 * Lever puzzle that checks three rotating buttons. Pressing the lever beeps, swings it to 230
 * degrees and checks the buttons. Releasing it clicks and swings it back to 330. The puzzle is
 * solved when button 0 sits near 270, button 1 near 180 and button 2 below 10 degrees. Then the
 * hand sprite changes, the key appears and the script disables itself. Meanwhile Update moves the
 * tutorial State forward as each angle falls into place.
 */
using UnityEngine;

public class Door034Lever : MonoBehaviour {

	public GameObject hand;
	public GameObject key;
	public RoomController controller;
	public GameObject[] buttons;

	private GameManager gameManager;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	private void ControlButtons() {
		// The windows are open: 265 passes, but 260 and 280 do not. Unity reports eulerAngles.z in
		// 0 to 360, so a rotation of -90 reads as 270 here.
		if (buttons[0].transform.eulerAngles.z > 260 && buttons[0].transform.eulerAngles.z < 280 && buttons[1].transform.eulerAngles.z > 170 && buttons[1].transform.eulerAngles.z < 190) {
			// If the first two buttons are right and the third is wrong, the error sound plays. If
			// the first two are wrong, pressing gives no feedback beyond the beep.
			if (buttons[2].transform.eulerAngles.z >= 0 && buttons[2].transform.eulerAngles.z < 10) {
				controller.tutorialAnimator.SetInteger("State", 0);
				hand.GetComponent<tk2dSprite>().SetSprite("Hand");
				key.SetActive(true);
				this.enabled = false;
			} else {
				AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
			}
		}
	}

	// MARK: - BEHAVIORS
	public void OnDown() {
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
		gameObject.transform.eulerAngles = new Vector3(0, 0, 230); 
		gameObject.transform.localPosition = new Vector3(-0.93f, -0.44f, 0);
		ControlButtons();
	}

	public void OnUp() {
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
		gameObject.transform.eulerAngles = new Vector3(0, 0, 330);
		gameObject.transform.localPosition = new Vector3(-1.04f, 0.45f, 0);
	}

	void Update() {
		// States go 2, 3, 4, 5 in order. A later button that is already right does not count while
		// an earlier one is wrong. For example, button 0 at 90 gives State 2 whatever the others
		// show.
		if (buttons[2].GetComponent<Collider>().enabled) {
			if (buttons[0].transform.eulerAngles.z > 260 && buttons[0].transform.eulerAngles.z < 280) {
				controller.tutorialAnimator.SetInteger("State", 3);
				if (buttons[1].transform.eulerAngles.z > 170 && buttons[1].transform.eulerAngles.z < 190) {
					controller.tutorialAnimator.SetInteger("State", 4);
					if (buttons[2].transform.eulerAngles.z >= 0 && buttons[2].transform.eulerAngles.z < 10) {
						controller.tutorialAnimator.SetInteger("State", 5);
					}
				}
			} else {
				controller.tutorialAnimator.SetInteger("State", 2);
			}
		}
	}
}
