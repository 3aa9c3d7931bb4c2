/*
 * Shows this object's renderer when OnUp is called.
 */
using UnityEngine;

public class Door079BallonItem : MonoBehaviour
{
	public void OnUp()
	{
		GetComponent<Renderer>().enabled = true;
	}
}
