/*
 * Lets the player drag a tk2d UI control up and down, and unlocks a scroll once the control is
 * dragged low enough. ButtonDown subscribes UpdateBtnPosition to the UI manager's per-input update
 * and records a grab offset. ButtonRelease unsubscribes it. OnDisable removes the press and
 * release handlers and any live subscription, so no callback outlives the component. When the
 * control's local y reaches 1.3 or below, the scroll sprite opens, every collider in buttons is
 * enabled, the tutorial state is set and the component switches itself off.
 */
using UnityEngine;

public class Door044SwipeScroll : tk2dUIBaseItemControl {

	private bool isBtnActive = false;
	private GameManager gameManager;
	public RoomController controller;
	private bool isBusy = false;
	public GameObject scroll;
	public GameObject[] buttons;

	/// <summary>
	/// Gap between the object and the touch's world point at press time, so the control keeps the
	/// spot where it was grabbed instead of jumping its centre under the finger.
	/// </summary>
	Vector3 offset = Vector3.zero;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable(){
		if(uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	void OnDisable()
	{
		if(uiItem) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		
		if (isBtnActive)
		{
			// The manager is touched only if it already exists, so teardown does not call into a
			// missing instance.
			if(tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition()
	{
		Vector3 newPos = CalculateNewPos();
		// Only y follows the finger; x and z keep their current values, which makes this a
		// vertical slider.
		newPos.x = transform.position.x;
		newPos.z = transform.position.z;
		transform.position = newPos;

		//restrict button from moving outside slider bounds
		if (uiItem.transform.localPosition.y > 1.4f)
		{
			// Upper bound only: above 1.4 the whole local position is reset to a fixed point, x
			// and z included. There is no lower clamp.
			uiItem.transform.localPosition = new Vector3(-1.85f, 1.4f, -2f);
		}

		// isBusy makes the unlock run once. Disabling the component at the end triggers OnDisable,
		// which drops the input subscription while the finger is still down.
		if (uiItem.transform.localPosition.y <=1.3f && !isBusy)
		{
			   isBusy = true;
			   controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
			 	scroll.GetComponent<tk2dSprite>().SetSprite("OpenScroll");
			 	foreach(GameObject b in buttons)
			 	{
					b.GetComponent<Collider>().enabled = true;
				}
			 	controller.tutorialAnimator.SetInteger("State", 2);
			 	this.enabled = false;
		}

	}
	
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth is the camera-to-object z distance, so ScreenToWorldPoint lands on the
		// object's own plane.
		Vector3 vec = new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z);
		
		Vector3 newPos = cam.ScreenToWorldPoint(vec);
		newPos.z = transform.position.z;
		
		// apply offset
		newPos += offset;
		
		return newPos;
	}

	public void ButtonDown()
	{
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		
		isBtnActive = true;
		
		// compute offset
		offset = Vector3.zero;
		// Offset was just zeroed, so this is the raw touch point. For example, with the object at
		// y 2 and the touch mapping to 1.6, the offset is 0.4, and a later touch at 1.2 puts the
		// object at 1.6.
		Vector3 newPos = CalculateNewPos();
		offset = transform.position - newPos;


	}

	public void ButtonRelease()
	{
		// Unsubscribe only if ButtonDown subscribed, which keeps add and remove paired.
		if (isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		
		isBtnActive = false;
	}




}
