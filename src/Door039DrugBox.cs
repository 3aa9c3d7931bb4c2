/*
 * Drag handle that slides a box rightward. It uses the same press, per-input update and release
 * scheme as the door halves. Drags are clamped at local x -1.0. Once world x reaches -0.8, the box
 * is tweened to local 0 and dragging ends. When the tween completes, a click plays, the light
 * bulb's collider is enabled and tutorial State 2 is set.
 */
using UnityEngine;

public class Door039DrugBox : tk2dUIBaseItemControl  {

	public GameObject lightBulb;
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
		// Drops the per-input callback if the box is disabled mid-drag. It checks
		// Instance__NoCreate so no UI manager is created during teardown.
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
		// Keeps the box from moving left of its start: a drag below -1.0 snaps it to (-1.0, -2.2).
		if (uiItem.transform.localPosition.x < -1.0f) {
			uiItem.transform.localPosition = new Vector3(-1.0f, -2.2f, 0);
		}
		// The hand-off threshold is in world space, while the clamp above and the tween below use
		// local x.
		if (uiItem.transform.position.x >= -0.8f) {
			controller.tutorialAnimator.SetInteger("State", 0);
			// The tween takes over the motion from here. The bulb only becomes clickable after it
			// finishes, 0.5 seconds later.
			LeanTween.moveLocalX(uiItem.gameObject, 0.0f, 0.5f).setOnComplete( () => {
				AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
				lightBulb.GetComponent<Collider>().enabled = true;
				controller.tutorialAnimator.SetInteger("State", 2);
			});
			// Turning off the collider and script stops further presses. OnDisable also removes
			// the input subscription.
			gameObject.GetComponent<Collider>().enabled = false;
			this.enabled = false;
		}
	}

	Vector3 CalculateNewPos() {
		Vector2 curTouchPos = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth is the camera-to-box distance, so the touch maps onto the box's plane.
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
		// Cleared first so CalculateNewPos gives the raw touch point. The difference then keeps
		// the box from jumping under the finger.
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
