/*
 * Each click plays a sound and cycles the sprite through Minus, Plus and Question, then back to
 * Minus.
 */
using UnityEngine;

public class Door035Symbol : MonoBehaviour {

	private GameManager gameManager;
	/// <summary>
	/// Holds the step the next click will apply, from 1 to 3. It starts at 1, so the first click
	/// shows Minus.
	/// </summary>
	private int switchSymbol = 1;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickSymbol() {
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
		switch (switchSymbol) {
			case 1:
				gameObject.GetComponent<tk2dSprite>().SetSprite("Minus");
				switchSymbol = 2;
				break;
			case 2:
				gameObject.GetComponent<tk2dSprite>().SetSprite("Plus");
				switchSymbol = 3;
				break;
			case 3:
				gameObject.GetComponent<tk2dSprite>().SetSprite("Question");
				switchSymbol = 1;
				break;
			default:
				break;
		}
	}
}
