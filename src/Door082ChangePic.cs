/*
 * Cycles one picture through Pict1 to Pict6 once a second while room 82 is active and fewer than
 * five matches have been counted. Clicking the picture compares its sprite with the center
 * picture. A match raises Door082Controller.i, and a mismatch resets i to 0.
 */
using UnityEngine;

public class Door082ChangePic : MonoBehaviour {

	public int switches;
	private float timer;

	public tk2dSprite centerPic;

	public Door082Controller doorController;

	private GameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// Called once in Start so the picture shows its first sprite at once instead of after a
		// second.
		ChangePic();
	}

	private void ChangePic()
	{
		switch (switches)
		{
			case 1:
				GetComponent<tk2dSprite>().SetSprite("Pict1");
				break;

			case 2:
				GetComponent<tk2dSprite>().SetSprite("Pict2");
				break;

			case 3:
				GetComponent<tk2dSprite>().SetSprite("Pict3");
				break;

			case 4:
				GetComponent<tk2dSprite>().SetSprite("Pict4");
				break;

			case 5:
				GetComponent<tk2dSprite>().SetSprite("Pict5");
				break;

			case 6:
				// Setting 0 before the increment below wraps the cycle: after Pict6, switches
				// becomes 1 and the next tick shows Pict1. A value outside 1 to 6 shows no new
				// sprite and only increments.
				switches = 0;
				GetComponent<tk2dSprite>().SetSprite("Pict6");
				break;
		}
		switches++;
	}

	// Update is called once per frame
	void Update ()
	{
		if (gameManager.GetActiveRoomId() == 82 && doorController.i < 5)
		{
			timer += 1f * Time.deltaTime;
			if (timer >= 1f)
			{
				ChangePic();
				timer = 0;
			}
		}
	}

	public void ClickPicture()
	{
		// Compares sprite IDs, not sprite names.
		if (GetComponent<tk2dSprite>().spriteId == centerPic.spriteId)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
			Debug.Log("Right");
			doorController.i++;
		}
		else
		{
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
			doorController.i = 0;
		}
	}
}
