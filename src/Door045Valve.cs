/*
 * Turns the valve while it is held and finishes the valve step after 1.5 s of continuous holding.
 * Releasing through ValveUp clears the timer, so shorter holds never add up. On completion both
 * steam particle systems stop, every barometer animates, the tutorial advances, the keyboard
 * button's barInOn is set, and the valve's collider and this component are turned off.
 */
using UnityEngine;

public class Door045Valve : MonoBehaviour {

	private bool isClicked = false;
	private int intRotation = 0;
	private float timer;
	public ParticleSystem[] particles;
	public GameObject partWrapper;
	public Door045Baromert[] barometrs;
	
	private GameManager gameManager;
	public Door045KeyboardButton valve;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void ValveDown()
	{

		isClicked = true;
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
	}

	public void ValveUp()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
		isClicked = false;
		timer = 0;
	}

	void Update()
	{
		if(isClicked)
		{
			// The valve turns 4 degrees each frame rather than by deltaTime. At 60 fps the 1.5 s
			// hold is about 90 frames, roughly one full turn.
			intRotation = intRotation + 4;
			timer = timer +  1f * Time.deltaTime;
			gameObject.transform.eulerAngles =  new Vector3(0f, 0f, intRotation);

			if (timer>= 1.5)
			{
				// particles needs at least two entries.
				particles[0].Stop();
				particles[1].Stop();
				// Clears isClicked and the timer, so Update stops turning the valve even before
				// the component is disabled.
				ValveUp();
				
				foreach(Door045Baromert c in barometrs)
				{
					c.SetOnBaromert();
				}
				controller.tutorialAnimator.SetInteger("State", 14);
				valve.barInOn = true;
				this.gameObject.GetComponent<Collider>().enabled = false;
				this.enabled = false;
			}

		}


	}
	
}
