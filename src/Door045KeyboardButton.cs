/*
 * Click handler for the keyboard: while the door is closed, it toggles the keyboard only after
 * barInOn is true, and otherwise plays a refusal sound.
 */
using UnityEngine;

public class Door045KeyboardButton : MonoBehaviour {

	public KeyboardController keyboardController;
	private GameManager gameManager;
	public RoomController controller;
	/// <summary>
	/// Set to true by Door045Valve once the valve has been held long enough.
	/// </summary>
	public bool barInOn = false;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Clicked()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
		{
			if (barInOn)
			{
				
				controller.tutorialAnimator.SetInteger("State", 0);
				keyboardController.ToggleKeyboard();
			}
			else
			{
				AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
			}
		}
	}

}
