/*
 * Crank puzzle. First, the active LeverItem is fitted onto the wheel. After that, holding down
 * spins the wheel and fades the lighting in, and letting go fades it out and resets the timer.
 * After 2 seconds of unbroken holding, if the lighter's glow is fully transparent, the glow fades
 * in and the wheel locks. SetOffLight is then scheduled. It fades the glow out, rotates the button
 * cover to 150 degrees, enables the button, sets tutorial State 9 and disables this script.
 */
using UnityEngine;

public class Door039Wheel : MonoBehaviour {

	public GameObject lever;
	public GameObject lighting;
	public GameObject lightOnLighter;
	public GameObject buttonCover;
	public GameObject button;
	public RoomController controller;
	private GameManager gameManager;
	private bool isClick = false;
	private int position = 0;
	private float timer = 0;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// MARK: - BEHAVIORS

	public void EnableLeverOnWheel() {
		// A lever already on the wheel makes further clicks do nothing.
		if (!lever.activeSelf) {
			if (gameManager.GetDoorState() == GameManager.DoorState.Closed) {
				PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
				if (activeItem != null) {
					if (activeItem.gameObject.name.Equals("LeverItem")) {
						AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
						gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
						lever.SetActive(true);
					}
				}
			}
		}
	}

	public void OnDownClick() {
		// Presses before the lever is fitted are ignored.
		if (lever.activeSelf) {
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
			isClick = true;
			LeanTween.alpha(lighting, 1.0f, 0.5f);
		}
	}

	public void OnUpClick() {
		if (lever.activeSelf) {
			AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
			isClick = false;
			// Clearing the timer means the 2 seconds must be held in one go. For example, holding
			// 1.5 seconds, releasing and holding again starts from 0.
			timer = 0;
			LeanTween.alpha(lighting, 0.0f, 0.5f);
		}
	}

	void Update() {
		if (isClick) {
			// Turns 5 degrees per frame regardless of frame time, so at 60 frames a second the
			// wheel spins 300 degrees a second. The timer uses real time.
			position -= 5;
			timer += 1.0f * Time.deltaTime;
			transform.eulerAngles = new Vector3(0, 0, position);
			if (timer >= 2) {
				// Requires the glow's alpha to be exactly 0. This also keeps the sequence from
				// restarting while it is still running.
				if (lightOnLighter.GetComponent<tk2dSprite>().color.a == 0) {
					LeanTween.alpha(lightOnLighter, 1.0f, 0.5f).setOnComplete( () => {
						// Invoke calls SetOffLight by name 1.5 seconds after the glow is fully
						// shown.
						Invoke("SetOffLight", 1.5f);
					});
					GetComponent<Collider>().enabled = false;
					isClick = false;
					controller.tutorialAnimator.SetInteger("State", 0);
					AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
				}
			}
		}
	}

	private void SetOffLight() {
		LeanTween.alpha(lightOnLighter, 0f, 1.0f).setOnComplete( () => {
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
			LeanTween.rotateZ(buttonCover, 150f, 0.5f).setOnComplete( () => {
				controller.tutorialAnimator.SetInteger("State", 9);
				button.GetComponent<Collider>().enabled = true;
				this.enabled = false;
			});
		});
	}
}
