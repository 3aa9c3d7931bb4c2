/*
 * Runs when the box lands. Only a box that has already floated to the top (isUp) breaks; it then
 * shows the card, sets hint 2 and hides the gravity button.
 */
using UnityEngine;

public class Door060Box : MonoBehaviour {
	public GameObject card;
	public GameObject button;

	private GameManager gameManager;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ControlBox () {
		if (this.gameObject.GetComponent<Door060Gravity>().isUp) {
			controller.tutorialAnimator.SetInteger("State", 2);
			card.SetActive (true);
			AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("BrokenBox");
			button.SetActive (false);
		}
	}
}
