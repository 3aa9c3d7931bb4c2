/*
 * Plays the crow sound at most once per second: isPlaying blocks repeats until PauseSound, invoked
 * one second later, clears it.
 */
using UnityEngine;

public class Door067PerrotSound : MonoBehaviour 
{
	private GameManager gameManager;
	private bool isPlaying = false;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void PerrotSound()
	{			
		if (!isPlaying) 
		{	
			isPlaying = true;
			AudioSource.PlayClipAtPoint(gameManager.sndCrow, Camera.main.transform.position);

			Invoke("PauseSound", 1f);
		}
		
	}

	private void PauseSound()
	{
		isPlaying = false;
	}
}
