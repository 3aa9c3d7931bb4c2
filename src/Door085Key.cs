/*
 * Fades this object to fully transparent over 0.5 s when OnUp is called.
 */
using UnityEngine;

public class Door085Key : MonoBehaviour {

	public void OnUp()
	{
		LeanTween.alpha(gameObject, 0f, 0.5f);
	}
}
