/*
 * Clicking the snake plays its sound. After 0.7 seconds it fades the snake out over 0.3 seconds
 * and deactivates it.
 */
using UnityEngine;

public class Door037Snake : MonoBehaviour {

	private GameManager gameManager;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// BEHAVIORS

	public void ClickOnSnake() {
		AudioSource.PlayClipAtPoint(gameManager.sndSnake, Camera.main.transform.position);
		// Invoke finds HideSnake by its name string, so the two must stay in step.
		Invoke("HideSnake", 0.7f);
	}

	private void HideSnake() {
		LeanTween.alpha(gameObject, 0, 0.3f).setOnComplete( () => {
			gameObject.SetActive(false);
			this.enabled = false;
		});
	}
}
