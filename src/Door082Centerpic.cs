/*
 * While room 82 is active and the puzzle is not solved, swaps the center picture once a second for
 * a random one of Pict1 to Pict5.
 */
using UnityEngine;

public class Door082Centerpic : MonoBehaviour {

	public Door082Controller doorController;

	private float timer;

	private int sprite;

	private GameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameManager.GetActiveRoomId() == 82 && !doorController.isRight)
		{
			timer += 1f * Time.deltaTime;
			if (timer >= 1f)
			{
				// The integer Random.Range leaves out its upper bound, so the values run from 1 to
				// 5.
				sprite = Random.Range(1, 6);
				ChangeCenterPic();
				timer = 0;
			}
		}
	}

	private void ChangeCenterPic()
	{
		GetComponent<tk2dSprite>().SetSprite("Pict" + sprite.ToString());
	}
}
