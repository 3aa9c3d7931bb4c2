/*
 * While this sprite's alpha is below 1, copies its colour onto the shadow sprite every frame, so
 * the shadow fades along with it.
 */
using UnityEngine;

public class Door086Heck : MonoBehaviour
{
    public GameObject shadow;

    private void Update()
    {
        if (gameObject.GetComponent<tk2dSprite>().color.a < 1f)
        {
            shadow.GetComponent<tk2dSprite>().color = gameObject.GetComponent<tk2dSprite>().color;
        }
    }
}
