/*
 * Runs after a flame is put out and sets the tutorial hint from which flames are still active.
 */
using UnityEngine;

public class Door059FlameController : MonoBehaviour {
	public GameObject flame1;
	public GameObject flame2;
	public GameObject button;

	private GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameManager.Instance;
	}

	public void CheckFlame() {
		// With both out, the item in the active cell is consumed, hint 4 shows and the button
		// becomes clickable. Only flame1 out gives hint 3; anything else gives 2.
		if (!flame1.activeSelf && !flame2.activeSelf) {
			gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
			controller.tutorialAnimator.SetInteger ("State", 4);
			button.GetComponent<Collider>().enabled = true;
		} else if(!flame1.activeSelf) {
			controller.tutorialAnimator.SetInteger ("State", 3);
		} else {
			controller.tutorialAnimator.SetInteger ("State", 2);
		}
	}
}
