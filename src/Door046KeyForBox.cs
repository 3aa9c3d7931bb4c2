/*
 * Has two jobs. OpenBox takes a held Key to open the box sprite and show the box part and its
 * fragment. Update, once isActive is set and room 46 is active, compares the current accelerometer
 * reading with the one captured at Start. Holding a tilt of more than 25 degrees for over 1.5 s
 * slides this object to local x -1.7 once, then makes it clickable and sets tutorial state 9.
 */
using UnityEngine;

public class Door046KeyForBox : MonoBehaviour {

	private Vector3 currentAcceleration = Vector3.zero;
	/// <summary>
	/// Seconds of sustained tilt needed before the key slides out.
	/// </summary>
	private float timeToShake = 1.5f;
	private GameManager gameManager;
	private float elapsedTime;
	private float elapsedResetTime;

	public RoomController roomController;
	public bool isActive;
	private bool isUsed = false;

	public GameObject box;
	public GameObject boxPart;
	public GameObject fragmentOnBox;


	void Start () {

		// The baseline is captured once, so tilt is measured against how the device was held when
		// the scene started.
		currentAcceleration = Input.acceleration;
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenBox(){
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) 
		{

			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.gameObject.name.Equals("Key"))
			{
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				box.GetComponent<tk2dSprite>().SetSprite("OpenBox");
				boxPart.SetActive(true);
				fragmentOnBox.SetActive(true);
			}
		}
	}


	void Update () {
		if (isActive && gameManager.GetActiveRoomId() == 46)
		{
			float angle = Vector3.Angle(currentAcceleration, Input.acceleration);
			
			//for double check program in PC   
			if (currentAcceleration.Equals(Input.acceleration))
			{
				angle = 0;
			}
			
		    if (angle > 25f)
			{
				
				// Any tilted frame clears the grace counter, so short level spells in between are
				// forgiven.
				elapsedResetTime = 0f;
				elapsedTime += Time.deltaTime;
				// isUsed lets the slide happen once, however long the tilt continues.
				if (elapsedTime > timeToShake && !isUsed)
				{
					isUsed = true;
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
					LeanTween.moveLocalX(gameObject,-1.7f,0.5f).setOnComplete(()=>{
						gameObject.GetComponent<Collider>().enabled = true;
						roomController.tutorialAnimator.SetInteger("State", 9);
					});
				}
			}
			else
			{
				// Progress is dropped only after more than 0.5 s of continuous level holding. For
				// example, tilt 1.0 s, level 0.3 s, then tilt 0.6 s gives elapsedTime 1.6, which
				// triggers.
				elapsedResetTime += Time.deltaTime;
				if (elapsedResetTime > 0.5f)
				{
					elapsedTime = 0;
					elapsedResetTime = 0;
				}
			}

			}

	}


}
