using UnityEngine;

/// <summary>
/// Toggles gravity for all listed items. The first click shows the button and lifts them. The next
/// click hides it, drops them and turns off its collider until the box's landing re-enables it.
/// </summary>
public class Door060GravityButton : MonoBehaviour {
	public GameObject[] items;
	public RoomController controller;
	private bool isActive = true;

	public void Click () {
		if (isActive) {
			controller.tutorialAnimator.SetInteger("State", 0);
			this.gameObject.GetComponent<Renderer>().enabled = true;
			isActive = false;
			foreach(GameObject x in items) {
				x.GetComponent<Door060Gravity>().SetOffGravity();
			}
			} else if (!isActive) {
				GetComponent<Collider>().enabled = false;
			isActive = true;
			this.gameObject.GetComponent<Renderer>().enabled = false;
			controller.tutorialAnimator.SetInteger("State", 1);
			foreach(GameObject x in items) {
					x.GetComponent<Door060Gravity>().SetOnGravity();
			}
		}
	}
}
