/*
 * Lights every listed brick, then feeds its value to the password check like a button press.
 */
using UnityEngine;

public class Door061Reset : MonoBehaviour {
	public GameObject[] items;
	public RoomController controller;
	public Door061Controller doorController;
	public string value;

	public void Reset() {
		foreach (GameObject x in items) {
			x.GetComponent<tk2dSprite>().SetSprite("LightenBrick");
		}
		doorController.enterPasswordChar(value);
	}
}
