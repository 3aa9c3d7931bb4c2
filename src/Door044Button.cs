/*
 * One keypad button. Pressing plays a click, swaps to the sprite named by nameSprite and sends its
 * value string to the shared Door044Controller. Releasing restores the sprite id captured in
 * Start.
 */
using UnityEngine;

public class Door044Button : MonoBehaviour {
	private int switchCase;
	private GameManager gameManager;
	public string nameSprite;
	private int firstSprite;
	public string value;
	public Door044Controller doorController;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		firstSprite = gameObject.GetComponent<tk2dSprite>().spriteId;
	}

	public void DownButton() {
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
		gameObject.GetComponent<tk2dSprite>().SetSprite(nameSprite);
		doorController.PutValue (value);
	}
	
	public void ReleaseButton() {
		gameObject.GetComponent<tk2dSprite>().SetSprite(firstSprite);
	}
}
