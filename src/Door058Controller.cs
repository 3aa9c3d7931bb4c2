/*
 * Checks letters sent one at a time against validValue and opens the door when the whole word
 * matches.
 */
using UnityEngine;

public class Door058Controller : MonoBehaviour {
	public string validValue;
	public string currentValue;
	public RoomController controller;
	private GameManager gameManager;
	public Door058LetterList letterList;
	public bool isRight = true;

	// Use this for initialization
	void Start () {
		currentValue = string.Empty;
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Each call appends the letter and compares the prefix. With validValue "ab", "a" waits. "ax",
	/// or any letter after "ab", clears the input, sets isRight false for the tapped tile and has
	/// the board reshuffle through ShowBack.
	/// </summary>
	public void PutValue(string value) {
		currentValue += value;
		if (currentValue.Length > validValue.Length) {
				currentValue = string.Empty;
			letterList.ShowBack();
			isRight = false;
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
		} else if(!validValue.Substring(0, currentValue.Length).Equals(currentValue)) {
			currentValue = string.Empty;
			letterList.ShowBack();
			isRight = false;
		AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
		} else if (validValue.Equals(currentValue)) {
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
			LeanTween.moveLocalY(letterList.gameObject, -8f, 1f).setOnComplete(()=>{
			letterList.gameObject.SetActive(false);
				controller.OpenDoor();
				if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 59) {
					PlayerPrefs.SetInt("LastOpenedRoomID", 59);
				}
				PlayerPrefs.SetInt("Room059State", 1);
				PlayerPrefs.Save();
		});
		}
	}
}
