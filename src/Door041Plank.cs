/*
 * Lets the player slide the plank left. ButtonDown subscribes UpdateBtnPosition to the tk2d UI
 * manager's input update, and ButtonRelease or OnDisable removes it; isBtnActive prevents a double
 * subscription. Each update follows the touch on x only. Once local x reaches -1.4, the plank
 * swings 150 degrees, plays sounds and enables the pick's collider.
 */
using UnityEngine;

public class Door041Plank : tk2dUIBaseItemControl
{
	private bool isBtnActive = false;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject pick;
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
		
		pos.y = transform.position.y;
		pos.z = transform.position.z;
		
		transform.position = pos;

		// Local x cannot exceed -1.34. Dragging right to, say, -1.2 snaps the item back to (-1.34,
		// -2.57, -3), so only leftward drags count.
		if (uiItem.transform.localPosition.x > -1.34f) {
			uiItem.transform.localPosition = new Vector3(-1.34f, -2.57f, -3f);
		}

		// The band between -1.34 and -1.4 means a small pull does nothing; for example, -1.45
		// triggers the swing.
		if (uiItem.transform.localPosition.x <= -1.4f) {
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
			LeanTween.rotateZ(gameObject, 150f, 1f).setOnComplete( delegate { 
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
				pick.GetComponent<Collider>().enabled = true;
				controller.tutorialAnimator.SetInteger("State", 3);
			} );

			// Setting enabled false runs OnDisable, which unsubscribes UpdateBtnPosition, so the
			// swing triggers once.
			enabled = false;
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
}
