using UnityEngine;

public class Door092Symbol : MonoBehaviour
{
	public GameObject _light;

	// Update is called once per frame
	void Update ()
	{
	    // Fades in as the light nears, with alpha = 0.5 minus distance. At 0.1 away alpha is 0.4;
	    // at 0.5 or more it is transparent.
	    if (Vector2.Distance(gameObject.transform.position, _light.transform.position) < 0.5f)
	    {
            gameObject.GetComponent<tk2dSprite>().color = new Color(0.76f, 0.65f, 1f, 0.5f - Vector2.Distance(gameObject.transform.position, _light.transform.position));
        }

	    else
	    {
            gameObject.GetComponent<tk2dSprite>().color = new Color(0.76f, 0.65f, 1f, 0);
	    }
    }
}
