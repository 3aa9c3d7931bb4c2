/*
 * Handles clicks on the keyboard button in two stages while the door is closed. The first click
 * beeps and toggles the keyboard. Later clicks act only when the Knife is the active item: the
 * collider goes off, the knife is extracted, the sprite becomes the broken tap and the door opens
 * a second later. The OnClick handler is attached only while the component is enabled.
 */
using UnityEngine;

public class Door069KeyboardButton : tk2dUIBaseItemControl 
{
	public KeyboardController keyboardController;

	private GameManager gameManager;

	public RoomController controller;

	/// <summary>
	/// False until the first click; from then on clicks are treated as knife uses.
	/// </summary>
	private bool isActive = false;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable()
	
	{
		if (uiItem)
		{
			uiItem.OnClick += Clicked;
		}
	}
	
	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnClick -= Clicked;
		}
	}
	
	public void Clicked() 
	{			
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
			if (!isActive) {
				isActive = true;
				AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Camera.main.transform.position);
				keyboardController.ToggleKeyboard ();

				controller.tutorialAnimator.SetInteger("State", 0);
			} else {
				
				var item = gameManager.GetInventoryController ().GetActiveItem ();
				if (item != null && item.gameObject.name.Equals ("Knife")) {
					// Turning the collider off first stops further clicks during the one-second
					// wait before OpenThisDoor runs by name.
					GetComponent<Collider> ().enabled = false;
					controller.tutorialAnimator.SetInteger("State", 0);
					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
					gameObject.GetComponent<tk2dSprite> ().SetSprite ("BrokenTap");
					AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
					Invoke ("OpenThisDoor", 1f);
				}
			}
		}
	}

	private void OpenThisDoor()
	{
		controller.OpenDoor();
		// Raises LastOpenedRoomID to 70 only when it is lower, then marks Room070State and saves.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 70)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 70);
		}
		PlayerPrefs.SetInt("Room070State", 1);
		PlayerPrefs.Save();
	}

}
