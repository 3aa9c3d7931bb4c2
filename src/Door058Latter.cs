/*
 * One tile of the letter board. It takes a random sprite, uses that sprite id as its value, and on
 * tap fades its shirt and sends the value to the Door058Controller found by the Room tag.
 */
using UnityEngine;

public class Door058Latter : MonoBehaviour {
	private int sId;
	public GameObject shirt;
	public GameObject back;
	public string value;
	private Door058Controller letterController;
	private Door058LetterList letterListController;
	public bool isHide;
	private GameManager gameManager;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		letterController = GameObject.FindGameObjectWithTag ("Room").GetComponent<Door058Controller>();
		letterListController = GameObject.Find ("Board").GetComponent<Door058LetterList>();
	}

	public void ChangeLatter () {
		// Random.Range with ints excludes 23, so ids run from 0 to 22.
		sId = Random.Range (0, 23);
		this.gameObject.GetComponent<tk2dSprite> ().SetSprite (sId);
	}

	public void CheckSpriteId() {
		this.gameObject.name = this.gameObject.GetComponent<tk2dSprite> ().spriteId.ToString();
		value = this.gameObject.name;
	}

	/// <summary>
	/// A tap blocks the board's HideBack, and the value is sent only after the fade; "1" is sent as
	/// "25". If PutValue flags a wrong letter, the shirt fades back and both isRight and isHide are
	/// reset.
	/// </summary>
	public void HideBack() {
		if (!isHide) {
			AudioSource.PlayClipAtPoint (gameManager.sndClick, Camera.main.transform.position);
			isHide = true;
			letterListController.isBtnActive = false;
			LeanTween.alpha(shirt, 0f, 0.1f).setOnComplete(() => {
				Debug.Log(value);
				if(value == "1") {
					value = "25";
				}
				letterController.PutValue(value);
				if (!letterController.isRight) {
					LeanTween.alpha(shirt, 1f, 0.1f).setOnComplete(() => {
						letterController.isRight = true;
						isHide = false;
					});
				}
			});
		}
	}
}
