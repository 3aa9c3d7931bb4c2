/*
 * Checks keypad input against validValue as characters arrive through PutValue. An overlong or
 * wrong-prefix entry is cleared with an error sound. A full match disables every button, opens the
 * door and saves progress for room 45. Otherwise, the tutorial animator shows the next expected
 * digit.
 */
using UnityEngine;

public class Door044Controller : MonoBehaviour
{
	public string validValue;
	private string currentValue;
	public RoomController controller;
	private GameManager gameManager;
	public GameObject[] buttons;

	// Use this for initialization
	void Start () {
		currentValue = string.Empty;
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void PutValue(string value) {
		currentValue += value;
		if (currentValue.Length > validValue.Length) {
			currentValue = string.Empty;
			controller.tutorialAnimator.SetInteger("State", 2);
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
		} else if (!validValue.Substring(0, currentValue.Length).Equals(currentValue)) {
			currentValue = string.Empty;
			controller.tutorialAnimator.SetInteger("State", 2);
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
		} else if (validValue.Equals(currentValue)) {
			controller.tutorialAnimator.SetInteger("State", 0);
			foreach (GameObject btn in buttons) {
				btn.GetComponent<Collider>().enabled = false;
			}
			controller.OpenDoor();
			
			if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 45) {
				PlayerPrefs.SetInt ("LastOpenedRoomID", 45);
			}
			
			PlayerPrefs.SetInt ("Room045State", 1);
			PlayerPrefs.Save ();
			return;
		}
		// Also runs after a reset, replacing the state 2 just set and pointing back at the first
		// digit. The early return skips this line on success, where the index would be past the
		// end.
		controller.tutorialAnimator.SetInteger("State", int.Parse (validValue.Substring (currentValue.Length, 1)));
	}
}
