/*
 * When the keyboard controller reports a valid value while the door is still closed, turns off the
 * keyboard collider, resets the tutorial, opens the door through the RoomController, toggles the
 * keyboard off and saves progress for room 46. Start also asks the beggar's helper to show the
 * help girl one second after load.
 */
using UnityEngine;

public class Door045Controller : MonoBehaviour {

	public KeyboardController keyboardController;
	private GameManager gameManager;
	private RoomController controller;
	public GameObject keyboard;
	public Animator beggar;

	void Start()
	{
		gameManager = GameManager.Instance;
		controller = GetComponent<RoomController>();
		Invoke("ShowBeggar",1f);
	}
	
	void OnEnable() {
		// Subscribed in OnEnable and removed in OnDisable, so only an enabled controller reacts to
		// entries.
		if(keyboardController) {
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
    }
    
    void OnDisable() {
		if(keyboardController) {
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
    }

    public void Open()
    {
    	controller.OpenDoor();
    }

	public void ValidValueEntered()
	{
		// The closed-door test stops a second valid entry from opening the door again or rewriting
		// progress.
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			keyboard.GetComponent<Collider>().enabled = false;
			controller.tutorialAnimator.SetInteger("State", 0);
			Open ();
			keyboardController.ToggleKeyboard();
			// LastOpenedRoomID is only raised, never lowered, and reads as 1 when unset. A stored
			// 45 becomes 46; a stored 50 stays 50.
			if (PlayerPrefs.GetInt("LastOpenedRoomID",1)<46)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID",46);	
			}
			PlayerPrefs.SetInt("Room046State",1);
			PlayerPrefs.Save();
		}
	}

	void ShowBeggar()
	{
			beggar.GetComponent<TutorialHelpGirlActivator>().ShowHelpGirl ();
	}





}
