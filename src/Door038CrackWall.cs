/*
 * Each click on the wall plays a click and deepens the crack. The first click shows Crack2 and the
 * second Crack3. The third reveals the safe, makes the lever pickable, sets tutorial State 2, and
 * then turns off the wall's collider and script.
 */
using UnityEngine;

public class Door038CrackWall : MonoBehaviour {

	/// <summary>
	/// Counts clicks from 1 to 3. Any other value falls to default and does nothing.
	/// </summary>
	private int wall = 1;
	public GameObject safe;
	public GameObject lever;
	private GameManager gameManager;
	public RoomController controller;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// MARK: - BEHAVIORS
	public void CrackWall() {
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
		switch (wall) {
			case 1:
				gameObject.GetComponent<tk2dSprite>().SetSprite("Crack2");
				wall++;
				break;
			case 2:
				gameObject.GetComponent<tk2dSprite>().SetSprite("Crack3");
				wall++;
				break;
			case 3:
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
				controller.tutorialAnimator.SetInteger("State", 2);
				safe.SetActive(true);
				lever.GetComponent<PickedItem>().enabled = true;
				gameObject.GetComponent<Collider>().enabled = false;
				this.enabled = false;
				break;
			default:
				break;
		}
	}
}
