/*
 * Melts the icicle while it is held. IcicleOnDown and IcicleOnUp toggle isClicked, and Update adds
 * the held time to timer. The timer is never reset on release, so several short presses add up.
 */
using UnityEngine;

public class Door042TapIcicle : MonoBehaviour {
	public float timer;
	public bool isClicked;
	public GameObject key;
	private GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void IcicleOnDown() {
		isClicked = true;
	}

	public void IcicleOnUp() {
		isClicked = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isClicked) {
			timer += 1f * Time.deltaTime;
			// From 1.5 to 3 seconds of total holding, the first melting sprite shows, with the
			// sound played only while the sprite id is not 6. Past 3 seconds, the key is revealed
			// and made clickable.
			if (timer > 1.5f && timer < 3f) {
				if (gameObject.GetComponent<tk2dSprite>().spriteId != 6) {
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
				}
				gameObject.GetComponent<tk2dSprite>().SetSprite("MeltingIcicle1");
			} else if (timer > 3f) {
				gameObject.GetComponent<tk2dSprite>().SetSprite("MeltingIcicle2");
				key.GetComponent<tk2dSprite>().SetSprite("Key");
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
				key.GetComponent<Collider>().enabled = true;
				isClicked = false;
				GetComponent<Collider>().enabled = false;
				enabled = false;
			}
		}
	}
}
