/*
 * When OnUp is called, the sprite is swapped to the scissors item sprite and this component is
 * disabled.
 */
using UnityEngine;

public class Door100Scissors : MonoBehaviour {

    public void OnUp() {
        gameObject.GetComponent<tk2dSprite>().SetSprite("ScissorsItem");
        enabled = false;
    }
}
