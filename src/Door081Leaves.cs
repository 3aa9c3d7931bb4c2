/*
 * Lets the player cut away one leaf with the Machete. Each click with that item swings the leaf
 * down 5 degrees and back. After two finished swings, the leaf fades out, is deactivated and asks
 * Door081OpenThisDoor to check whether any leaves remain.
 */
using UnityEngine;

public class Door081Leaves : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

	private int chops;
	private float startPos;

	public Door081OpenThisDoor doorController;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// The starting Z angle is kept so that every swing returns to exactly where it began.
		startPos = transform.localEulerAngles.z;
	}

	public void OnClick()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			if (gameManager.GetInventoryController().GetActiveItem() != null && gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Machete"))
			{
				AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);
				LeanTween.rotateZ(gameObject, startPos - 5, 0.3f).setOnComplete(() =>
				{
					LeanTween.rotateZ(gameObject, startPos, 0.3f).setOnComplete(() =>
					{
						// chops rises only when the return swing completes, so Check runs once at
						// the end of each full swing.
						chops++;
						Check();
					});
				});
			}
		}
	}

	private void Check()
	{
		if (chops >= 2)
		{
			// The collider is turned off before the fade so that no further chop can start.
			gameObject.GetComponent<Collider>().enabled = false;
			LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(() =>
			{
				gameObject.SetActive(false);
				doorController.CheckLeaves();
			});
		}
	}

}
