/*
 * Each press flips its own stones, asks the controller whether all bricks now show sprite id 1,
 * then enters its value as one password character.
 */
using UnityEngine;

public class Door061Button : MonoBehaviour {
	private GameManager gameManager;
	public Door061Controller buttonController;
	public GameObject[] stones;
	public string value;
	public Door061Controller doorController;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ActivityStone() {
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
		// Id 1 becomes LightenBrick and anything else BrickInWall. This runs before ControlButton
		// reads the bricks.
		foreach (GameObject x in stones) {
			if (x.GetComponent<tk2dSprite>().spriteId == 1) {
				x.GetComponent<tk2dSprite>().SetSprite("LightenBrick");
			} else {
				x.GetComponent<tk2dSprite>().SetSprite("BrickInWall");
			}
		}
		buttonController.ControlButton();
		doorController.enterPasswordChar(value);	
	}
}
