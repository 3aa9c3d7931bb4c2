/*
 * Fades the smoke out and deactivates it the first time this object's vertical scale differs from
 * 1, then stops checking.
 */
using UnityEngine;

public class Door062Smoke : MonoBehaviour
{
	public GameObject smoke;
	bool isActive;

	void Update ()
    {
	    if(this.gameObject.transform.localScale.y != 1 && !isActive)
        {
            isActive = true;
            LeanTween.alpha(smoke, 0f, 0.5f).setOnComplete(() =>
            {
                smoke.SetActive(false);
            });
            this.enabled = false;
        }
	}
}
