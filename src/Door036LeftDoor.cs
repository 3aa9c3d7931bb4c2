/*
 * Lets the player drag the left door half sideways. Pressing subscribes UpdateBtnPosition to the
 * UI manager's per-input update, and releasing or disabling unsubscribes it. Each update follows
 * the touch in x only, keeping the grab offset. Once the half passes world x -1.0, it is tweened
 * to local -1.5, which Door036Controller waits for, and the script disables itself.
 */
using UnityEngine;

public class Door036LeftDoor : tk2dUIBaseItemControl {

	public tk2dUIManager uiManager;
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
		// Releases the input subscription if the object is disabled mid-drag. Instance__NoCreate
		// is checked so that teardown does not create a new manager.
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
		// Stops the half moving right of -0.7: any drag past it snaps back to (-0.7, 0.15).
		if (uiItem.transform.localPosition.x > -0.7f) {
			uiItem.transform.localPosition = new Vector3(-0.7f, 0.15f, 0);
		}
		if (uiItem.transform.position.x <= -1.0f) {
			controller.tutorialAnimator.SetInteger("State", 0);
			LeanTween.moveLocalX(gameObject, -1.5f, 0.3f).setOnComplete( () => {
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
				controller.tutorialAnimator.SetInteger("State", 3);
			});
			// Disabling triggers OnDisable, which removes the drag handlers. Later touches then
			// leave the half alone while the tween finishes.
			this.enabled = false;
		}
	}
	
	Vector3 CalculateNewPos() {
		Vector2 curTouchPos = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth passed is the camera-to-door distance, so the touch maps onto the door's own
		// plane.
		Vector3 targetPos = cam.ScreenToWorldPoint(new Vector3(curTouchPos.x, curTouchPos.y, transform.position.z - cam.transform.position.z));
		targetPos.z = transform.position.z;
		targetPos += offset;
		return targetPos;
	}

	// MARK: - BEHAVIORS

	public void ButtonDown() {
		// The guard keeps a repeated OnDown from adding UpdateBtnPosition twice.
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;
		// The offset is cleared first so CalculateNewPos returns the raw touch point. The stored
		// difference then stops the half jumping to sit under the finger.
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
