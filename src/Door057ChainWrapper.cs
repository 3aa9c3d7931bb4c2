/*
 * Lets the player twist a chain by dragging. A press hooks UpdateBtnPosition into the tk2d UI
 * manager's input update. Each update turns the object by the touch's world point plus the
 * press-time offset, divided by five, and a release unhooks it and springs the chain back to zero.
 * A UI item z angle from 30 up to below 50 swings the chain through, swaps the wall for ruins and
 * frees the key. isBtnActive records whether the handler is hooked, so it is added or removed only
 * once.
 */
using UnityEngine;

public class Door057ChainWrapper : tk2dUIBaseItemControl {
	public tk2dUIManager uiManager;
	private Vector3 offset = Vector3.zero;
	private bool isBtnActive = false;
	private GameManager gameManager;

	public RoomController controller;
	public GameObject wall;
	public GameObject ruins;
	public GameObject key;
	private bool isUsed;
	public GameObject[] items;
	private float rotate;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable() {
		if (uiItem != null) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	void OnDisable() {
		if (uiItem != null) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}

		if (isBtnActive) {
			// Only a manager that already exists is unhooked; Instance__NoCreate avoids going
			// through Instance during teardown.
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}

			isBtnActive = false;
		}
	}

	private void UpdateBtnPosition() {
		Vector3 newPosition = CalculateNewPos();
		newPosition.y = transform.eulerAngles.y;
		transform.eulerAngles = newPosition/5f;

			if (uiItem.transform.localEulerAngles.z <= 360f && uiItem.transform.localEulerAngles.z >= 30f) {
				if (uiItem.transform.localEulerAngles.z < 50 ) {
				LeanTween.rotateZ(this.gameObject, -30f, 1f).setOnComplete(()=>{
					AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);
					LeanTween.rotateZ(this.gameObject, 0f, 1f);
					ruins.SetActive(true);
					wall.SetActive(false);
					key.GetComponent<Collider>().enabled = true;
					foreach (GameObject x in items) {
						LeanTween.alpha(x, 0, 0.5f).setOnComplete(()=>{
							this.gameObject.SetActive(false);
						});
					}
				});
					// Both are turned off before the tween ends. Disabling the component runs
					// OnDisable, which unhooks the drag.
					GetComponent<Collider>().enabled = false;
					this.enabled = false;
				}
				else if (uiItem.transform.localEulerAngles.z > 50) {
					uiItem.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
				}
			}
	}

	private Vector3 CalculateNewPos() {
		Vector3 touchPos = uiItem.Touch.position;
		Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl(this.gameObject);
		Vector3 newPos = uiCamera.ScreenToWorldPoint(new Vector3(touchPos.z, touchPos.y, touchPos.x));
		newPos += offset;
		return newPos;
	}

	public void ButtonDown() {
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;

		offset = Vector3.zero;
		Vector3 newPos = CalculateNewPos();
		// offset was cleared, so this is the bare touch point. Later updates add this gap back, so
		// they start from the current angles instead of jumping to the touch.
		offset = transform.eulerAngles - newPos;
	}

	public void ButtonRelease() {
		rotate = transform.localEulerAngles.z;
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		GetComponent<Collider>().enabled = false;
		// Example: released at 20 degrees, the chain swings to -20 and back to 0 in 0.5 s each;
		// below 2 it returns in 0.1 s. Either way the collider stays off until the last tween
		// ends.
		if (uiItem.transform.localEulerAngles.z < 2) {
			LeanTween.rotateZ(this.gameObject, 0f, 0.1f).setOnComplete(()=>{
				GetComponent<Collider>().enabled = true;
			});
		}
		if (uiItem.transform.localEulerAngles.z >= 2) {
			LeanTween.rotateZ(this.gameObject, -rotate, 0.5f).setOnComplete(()=>{
				LeanTween.rotateZ(this.gameObject, 0f, 0.5f).setOnComplete(()=>{
					GetComponent<Collider>().enabled = true;
				});
			});
		}
		isBtnActive = false;
	}
}
