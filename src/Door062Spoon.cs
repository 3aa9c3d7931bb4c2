/*
 * Deactivates this object as soon as the watched spoon's vertical scale drops below 1.
 */
using UnityEngine;

public class Door062Spoon : MonoBehaviour
{
    public GameObject spoon;

    void Update()
    {
        if (spoon.transform.localScale.y < 1)
        {
            this.gameObject.SetActive(false);
            this.enabled = false;
        }
    }
}
