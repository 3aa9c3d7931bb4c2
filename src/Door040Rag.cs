/*
 * Lets the player drag the rag vertically. ButtonDown subscribes UpdateBtnPosition to the tk2d UI
 * manager's input update, and ButtonRelease or OnDisable removes it; isBtnActive prevents a double
 * subscription. Each update follows the touch on y only. Dragging down until the UI item's local y
 * is 0.5 or less tweens the rag away, and when that tween finishes it enables the tap's collider
 * and the rag's PickedItem. Smaller moves just wiggle the rag.
 */
using UnityEngine;

public class Door040Rag : tk2dUIBaseItemControl {
	private bool isBtnActive = false;
	private GameManager gameManager;
	public RoomController controller;
	private bool isBusy;
	public GameObject tap;
	/// <summary>
	/// Offset between the object and the touch point at press time, so the object keeps its grab
	/// point instead of snapping its pivot to the finger.
	/// </summary>
	private Vector3 offset = Vector3.zero;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	//if this object are activated then enable button behavior
	void OnEnable () {
		if (uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	//if this object are disbled then disable button behavior
	void OnDisable () {
		if (uiItem) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		if (isBtnActive) {
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}

	void UpdateBtnPosition() {
		Vector3 pos = CalculateNewPos ();
		
		pos.x = transform.position.x;
		pos.z = transform.position.z;
		
		transform.position = pos;

		// Local y is capped at 0.55, so upward drags snap back to (1.35, 0.55, 0), and any
		// position above 0.5 only triggers the wiggle.
		if (uiItem.transform.localPosition.y > 0.55f) {
			uiItem.transform.localPosition = new Vector3(1.35f, 0.55f, 0f);
		}

		if (uiItem.transform.localPosition.y <= 0.5f) {
			controller.tutorialAnimator.SetInteger("State", 0);
			LeanTween.moveLocalY (uiItem.gameObject, -2f, 0.5f).setOnComplete( delegate { 
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
				tap.GetComponent<Collider>().enabled = true;
				gameObject.GetComponent<PickedItem>().enabled = true;
				controller.tutorialAnimator.SetInteger("State", 3);
			} );
			LeanTween.rotateZ (gameObject, -105, 0.5f);
			// Setting enabled false runs OnDisable, which unsubscribes this handler, so the drop
			// happens once.
			enabled = false;
		} else {
			TouchRag ();
		}
	}
	
	Vector3 CalculateNewPos() {
		Vector2 touchPos = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 point = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
		point.z = transform.position.z;
		point += offset;
		return point;
	}
	
	// Button Down Event
	public void ButtonDown () {
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;
		
		offset = Vector3.zero;
		Vector3 pos = CalculateNewPos();
		offset = transform.position - pos;
	}
	
	// Button Release Event
	public void ButtonRelease () {
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}

	private void TouchRag() {
		if (!isBusy) {
			AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
			isBusy = true;
			LeanTween.rotateZ (gameObject, 2f, 0.2f).setOnComplete ( delegate {
				LeanTween.rotateZ (gameObject, 0f, 0.2f).setOnComplete ( delegate {
					isBusy=false;
				});
			});
		} 
	}
}
