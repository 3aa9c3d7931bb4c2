/*
 * Breaks the window when the keyboard reports a valid value or when its current value reads ERROR.
 * A valid value closes the keyboard, plays a sound and calls CrashWindow 0.2 s later. The ERROR
 * path closes the keyboard and crashes the window at once. CrashWindow reveals the window, glass
 * and bandage objects.
 */
using UnityEngine;

public class Door069KeyboardEventsHandler : MonoBehaviour 
{
	public KeyboardController keyboardController;

	private GameManager gameManager;

	public GameObject bandage;
	public GameObject glass;
	public GameObject window;

	private bool isActive = false;

	public RoomController controller;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable()
	{
		
		if (keyboardController) 
		{
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}

	void OnDisable()
	{
		if (keyboardController) 
		{
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}

	public void ValidValueEntered() 
	{
        keyboardController.ToggleKeyboard();
		AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
		Invoke ("CrashWindow", .2f);
	}

	private void CrashWindow()
	{
		controller.tutorialAnimator.SetInteger("State", 2);
		AudioSource.PlayClipAtPoint(gameManager.sndGlass, Camera.main.transform.position);
        window.SetActive(true);
        glass.SetActive(true);
        bandage.SetActive(true);
	}

	void Update()
	{
		// isActive makes this run once; without it the keyboard would be toggled again every frame
		// while currentValue stays ERROR.
		if (keyboardController.currentValue == "ERROR" && !isActive)
		{
			isActive = true;
			keyboardController.ToggleKeyboard();
			CrashWindow ();
		}
	}

}
