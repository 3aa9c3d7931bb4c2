/*
 * Lets the player drag a tk2d UI control sideways to push the fan aside. It uses the same press,
 * update and release wiring as a drag slider, but only x follows the finger. Once the control's
 * local x reaches -1.7 or less, a sound plays and the object slides to local x -3 over 1 s. When
 * that slide ends, the fragment behind the fan becomes clickable, tutorial state 7 is set and the
 * object is deactivated.
 */
using UnityEngine;

public class Door046SlideFan : tk2dUIBaseItemControl {

	private bool isBtnActive = false;
	private GameManager gameManager;
	public RoomController controller;
	
	public GameObject fragmentOutFan;
	private bool isUsed = false;
	
	/// <summary>
	/// Grab offset recorded in ButtonDown, so the control moves by the finger's travel rather than
	/// snapping its centre to it.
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
			// The manager is touched only if it already exists.
			if(tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition()
	{
		Vector3 newPos = CalculateNewPos();
		// y and z stay fixed, so the control moves only horizontally.
		newPos.y = transform.position.y;
		newPos.z = transform.position.z;
		transform.position = newPos;
		
		//restrict button from moving outside slider bounds
		if (uiItem.transform.localPosition.x > -1.5f)
		{
			// Right-hand bound: past -1.5 the local position is reset to a fixed point. Movement
			// to the left is not clamped.
			uiItem.transform.localPosition = new Vector3(-1.5f, -1.7f, -2f);
		}

		// The trigger point lies 0.2 to the left of the clamp, so the player has to drag
		// deliberately leftward.
		if (uiItem.transform.localPosition.x <= -1.7f && !isUsed)
		{
			isUsed = true;
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
			LeanTween.moveLocalX(gameObject,-3f,1f).setOnComplete(()=>{
				fragmentOutFan.GetComponent<Collider>().enabled = true;
				controller.tutorialAnimator.SetInteger("State", 7);
				AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
				gameObject.SetActive(false);
			});
			// The component is disabled before the tween ends. This runs OnDisable, which detaches
			// the input update, so the finger can no longer move the object during the slide.
			this.enabled = false;
		}
		
	}
	
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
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
		Vector3 newPos = CalculateNewPos();
		// For example, with the object at x -1.5 and the touch at x -1.8, the offset is 0.3, and
		// dragging the touch to -2.0 places the object at -1.7.
		offset = transform.position - newPos;
		
		
	}
	
	public void ButtonRelease()
	{
		if (isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		
		isBtnActive = false;
	}
}
