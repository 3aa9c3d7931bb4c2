/*
 * Swings the gauge to position minus 10 degrees over 0.8 s, then settles on position over 0.4 s.
 */
using UnityEngine;

public class Door045Baromert : MonoBehaviour {

	public float position;

	public void SetOnBaromert()
	{
		LeanTween.rotateZ(gameObject,position - 10, 0.8f).setOnComplete(()=>{
			LeanTween.rotateZ(gameObject,position, 0.4f);
		});
	}

}
