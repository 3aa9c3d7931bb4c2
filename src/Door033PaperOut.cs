/*
 * Switches to the FullCode sprite when the x scale leaves 1, then restores the scale so the switch
 * happens once.
 */
using UnityEngine;

public class Door033PaperOut : MonoBehaviour {

	void Update () {
		if (gameObject.transform.localScale.x != 1)
        {
            gameObject.GetComponent<tk2dSprite>().SetSprite("FullCode");
            gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
	}
}
