/*
 * Steps a hoist made of hook, weight, two wheels and rope through three fixed poses, one pose per
 * call to MoveBucked, with each part tweened by LeanTween over 0.5 seconds. Door078Rocks calls it
 * each time a rock reaches the bucket, and the third call also shows btn.
 */
using UnityEngine;

public class Door078Mechanism : MonoBehaviour
{
	/// <summary>
	/// Counts calls to MoveBucked. It is incremented before the switch, so the first call (0 to 1)
	/// runs case 1.
	/// </summary>
	public int switchInt;
	
	public GameObject hook;
	public GameObject wheel1, wheel2;
	public GameObject weight;
	public GameObject rope;
	public GameObject btn;

	public void MoveBucked()
	{
		switchInt++;

		switch (switchInt)
		{
			case 1:
				LeanTween.moveLocalY(hook, 1.6f, 0.5f);
				LeanTween.moveLocalY(weight, 1.0f, 0.5f);
				
				// rotateZ targets are absolute angles, so both wheels always end each step at the
				// same orientation.
				LeanTween.rotateZ(wheel1, -45.0f, 0.5f);
				LeanTween.rotateZ(wheel2, -45.0f, 0.5f);
				
				LeanTween.moveLocalX(rope, -0.3f, 0.5f);
				break;
			
			case 2:
				LeanTween.moveLocalY(hook, 1.3f, 0.5f);
				LeanTween.moveLocalY(weight, 1.3f, 0.5f);
				
				LeanTween.rotateZ(wheel1, -90.0f, 0.5f);
				LeanTween.rotateZ(wheel2, -90.0f, 0.5f);
				
				LeanTween.moveLocalX(rope, 0.3f, 0.5f);
				break;
			
			case 3:
				LeanTween.moveLocalY(hook, 1.0f, 0.5f);
				LeanTween.moveLocalY(weight, 1.6f, 0.5f);
				
				LeanTween.rotateZ(wheel1, -125.0f, 0.5f);
				LeanTween.rotateZ(wheel2, -125.0f, 0.5f);
				
				LeanTween.moveLocalX(rope, 0.8f, 0.5f);

				btn.SetActive(true);
				
				// This stops Update-style callbacks only; a further call still raises switchInt to
				// 4, which matches no case and moves nothing.
				enabled = false;
				break;
		}
	}
}
