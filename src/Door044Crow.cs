/*
 * Plays the crow sound on click. isPlaying blocks repeats until PauseSound, called by name through
 * Invoke, clears it one second later.
 */
using UnityEngine;

public class Door044Crow : MonoBehaviour {
	private GameManager gameManager;
	private bool isPlaying;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void Click() {
		if (!isPlaying) {
			isPlaying = true;
			AudioSource.PlayClipAtPoint(gameManager.sndCrow, Camera.main.transform.position);
			Invoke ("PauseSound", 1f);
		}

	}

	private void PauseSound() {
		isPlaying = false;
	}
}
