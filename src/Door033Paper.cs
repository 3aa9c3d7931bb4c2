/*
 * Whenever the x scale moves away from 1, shows the HalfCode sprite and resets scale and rotation,
 * so each change is handled once.
 */
using UnityEngine;

public class Door033Paper : MonoBehaviour {

	void Update () {
		if (gameObject.transform.localScale.x != 1)
        {
            gameObject.GetComponent<tk2dSprite>().SetSprite("HalfCode");
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            gameObject.transform.localRotation = Quaternion.identity;
        }
	}
}
