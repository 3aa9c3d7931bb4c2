/*
 * Opens the door when all eight bricks show sprite id 1, and walks the tutorial hint through the
 * digits of validPassword as characters arrive.
 */
using UnityEngine;

public class Door061Controller : MonoBehaviour {
	public GameObject[] bricks;
	public RoomController controller;
	public string validPassword;
	public string currentPassword = string.Empty;
	
	public void ControlButton() {
		// Indexes 0 to 7 are read directly, so bricks needs at least eight entries. On success
		// every collider is turned off, so no further press changes them.
		if (bricks[0].GetComponent<tk2dSprite>().spriteId == 1
			&& bricks[1].GetComponent<tk2dSprite>().spriteId == 1
			&& bricks[2].GetComponent<tk2dSprite>().spriteId == 1
			&& bricks[3].GetComponent<tk2dSprite>().spriteId == 1
			&& bricks[4].GetComponent<tk2dSprite>().spriteId == 1
			&& bricks[5].GetComponent<tk2dSprite>().spriteId == 1
			&& bricks[6].GetComponent<tk2dSprite>().spriteId == 1
			&& bricks[7].GetComponent<tk2dSprite>().spriteId == 1)
		{
			foreach (GameObject x in bricks) {
				x.GetComponent<Collider>().enabled = false;
			}
			controller.tutorialAnimator.SetInteger ("State", 0);
			controller.OpenDoor();
			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 62) {
				PlayerPrefs.SetInt("LastOpenedRoomID", 62);
			}
			PlayerPrefs.SetInt("Room062State", 1);
			PlayerPrefs.Save();
		} 
	}

	/// <summary>
	/// The hint state is set to the next expected digit, so every character of validPassword must
	/// parse as an int. Example with "3172": entering "3" sets state 1. Entering "5" instead sets
	/// 9, clears the input, then sets 3 in the same call.
	/// </summary>
	public void enterPasswordChar(string str) {
		currentPassword += str;
		if (currentPassword.Length == validPassword.Length) {
			if(currentPassword.Equals(validPassword)) {
				// A full password starts the hint over; there is no next digit to show.
				currentPassword = string.Empty;
				return;
			} else {
				controller.tutorialAnimator.SetInteger("State", 9);
				currentPassword = string.Empty;
			}
		} else if (!currentPassword.Equals(validPassword.Substring(0, currentPassword.Length))) {
			controller.tutorialAnimator.SetInteger("State", 9);
			currentPassword = string.Empty;
		}
		controller.tutorialAnimator.SetInteger("State", int.Parse(validPassword.Substring(currentPassword.Length, 1)));
	}
}
