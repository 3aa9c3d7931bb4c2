/*
 * Mirror of the left-half drag for the right half, moving rightwards. It is clamped at local 0.65
 * and hands off at world x 1.0 to a tween reaching local 1.4. The tutorial is cleared only if the
 * left half is already open. Subscription to the UI manager's input update is added on press and
 * removed on release or disable, as on the left.
 */
using UnityEngine;

public class Door036RightDoor : tk2dUIBaseItemControl {

	public tk2dUIManager uiManager;
	public GameObject leftDoor;
	public RoomController controller;

	private Vector3 offset = Vector3.zero;
	private bool isBtnActive = false;
	private GameManager gameManager;
	
	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable() {
		if (uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	void OnDisable() {
		if (uiItem) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		// If the script is disabled during a drag, this drops the per-input callback without
		// creating a UI manager.
		if (isBtnActive) {
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition() {
		Vector3 newPosition = CalculateNewPos();
		newPosition.y = transform.position.y;
		newPosition.z = transform.position.z;
		transform.position = newPosition;
		// Any drag left of 0.65 snaps back to (0.65, 0.15), so the half only opens outward.
		if (uiItem.transform.localPosition.x < 0.65f) {
			uiItem.transform.localPosition = new Vector3(0.65f, 0.15f, 0);
		}
		if (uiItem.transform.position.x >= 1.0f) {
			// The tutorial State is reset only when both halves are done. If the left one is still
			// closed, its own hint stays.
			if (leftDoor.transform.position.x < -1.4f) {
				controller.tutorialAnimator.SetInteger("State", 0);
			}
			LeanTween.moveLocalX(gameObject, 1.4f, 0.3f).setOnComplete( () => {
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
			});
			// Turning off the script runs OnDisable, so the half stops following touches while it
			// tweens out.
			this.enabled = false;
		}
	}
	
	Vector3 CalculateNewPos() {
		Vector2 curTouchPos = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The z passed is the distance from camera to door, so ScreenToWorldPoint lands on the
		// door's plane.
		Vector3 targetPos = cam.ScreenToWorldPoint(new Vector3(curTouchPos.x, curTouchPos.y, transform.position.z - cam.transform.position.z));
		targetPos.z = transform.position.z;
		targetPos += offset;
		return targetPos;
	}
	
	// MARK: - BEHAVIORS

	public void ButtonDown() {
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;
		// Sampling with a zero offset gives the bare touch point. Storing position minus that
		// point keeps the grab spot under the finger.
		offset = Vector3.zero;
		Vector3 stagePos = CalculateNewPos();
		offset = transform.position - stagePos;
	}
	
	public void ButtonRelease() {
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}
}
