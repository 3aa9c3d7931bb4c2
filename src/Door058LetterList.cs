using UnityEngine;

/// <summary>
/// Deals the letter board and runs its two reveals. ChangePos gives every tile a random sprite,
/// then forces sprites 13, 14, 4 and 12 onto four distinct tiles, and each tile then reads its
/// value from its sprite. HideBack lets the player peek under all shirts for two seconds. ShowBack,
/// reached after a wrong letter, covers the board and deals it again.
/// </summary>
public class Door058LetterList : MonoBehaviour {
	public GameObject[] latters;
	private bool isHide;
	private bool isSoundUsed;
	public int sId1, sId2, sId3, sId4;
	public bool isBtnActive = true;
	private GameManager gameManager;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		ChangePos ();
	}

	public void ChangePos () {

		foreach(GameObject x in latters) {
			x.GetComponent<Door058Latter> ().ChangeLatter ();
		}

		sId1 = Random.Range (0, 23);
		sId2 = Random.Range (0, 23);
		sId3 = Random.Range (0, 23);
		sId4 = Random.Range (0, 23);

		CheckPos ();
	}

	/// <summary>
	/// The indices go up to 22, so latters needs at least 23 entries.
	/// </summary>
	public void CheckPos() {
		// Each index that equals another is drawn again until it differs, in order one to four.
		while (sId1 == sId2 || sId1 == sId3 || sId1 == sId4) {
			sId1 = Random.Range (0, 23);
		}
		while (sId2 == sId1 || sId2 == sId3 || sId2 == sId4) {
			sId2 = Random.Range (0, 23);
		}
		while (sId3 == sId1 || sId3 == sId2 || sId3 == sId4) {
			sId3 = Random.Range (0, 23);
		}
		while (sId4 == sId1 || sId4 == sId2 || sId4 == sId3) {
			sId4 = Random.Range (0, 23);
		}

		Latter ();

		foreach(GameObject x in latters) {
			x.GetComponent<Door058Latter> ().CheckSpriteId ();
			x.GetComponent<Door058Latter> ().isHide = false;
		}
	}

	private void Latter () {
		latters [sId1].GetComponent<tk2dSprite> ().SetSprite (13);
		latters [sId2].GetComponent<tk2dSprite> ().SetSprite (14);
		latters [sId3].GetComponent<tk2dSprite> ().SetSprite (4);
		latters [sId4].GetComponent<tk2dSprite> ().SetSprite (12);
	}

	/// <summary>
	/// Each tile's fade-out schedules its own Timer call two seconds later. Tile colliders stay off
	/// until then, so no letter can be tapped while uncovered.
	/// </summary>
	public void HideBack() {
		if (!isHide && isBtnActive) {
			isHide = true;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
			foreach (GameObject x in latters) {
				x.GetComponent<Door058Latter>().back.GetComponent<Collider>().enabled = false;
				LeanTween.alpha(x.GetComponent<Door058Latter>().shirt, 0f, 0.1f).setOnComplete(()=>{
					Invoke("Timer", 2f);
				});
			}
		}
	}

	private void Timer() {
		// isSoundUsed lets only the first of those calls cover the tiles and play the sound. It
		// and isHide clear when the fades finish.
		if (!isSoundUsed) {
			isSoundUsed = true;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
			foreach (GameObject x in latters) {
				LeanTween.alpha(x.GetComponent<Door058Latter>().shirt, 1f, 0.1f).setOnComplete(()=>{
					isHide = false;
					isSoundUsed = false;
				});
				x.GetComponent<Door058Latter>().back.GetComponent<Collider>().enabled = true;
			}
		}
	}

	/// <summary>
	/// Each tile's fade completion calls ChangePos, reshuffling the board, and re-enables the peek
	/// that a tapped tile turned off.
	/// </summary>
	public void ShowBack() {
		if (!isHide) {
			isHide = true;
			foreach (GameObject x in latters) {
				LeanTween.alpha (x.GetComponent<Door058Latter> ().shirt, 1f, 0.1f).setOnComplete (() => {
					ChangePos ();
					isHide = false;
					isBtnActive = true;
				});
			}
		}
	}
}
