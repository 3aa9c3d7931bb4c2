/*
 * Lets the player drag the cannon's control to rotate it around Z, and hands over to the firing
 * stage once it is aimed. A press stores the offset between the current angles and the
 * touch-derived angles, then subscribes UpdateBtnPosition to the tk2d input update. Each update
 * sets Z from the touch plus that offset and keeps X and Y. When uiItem's Z lands above 310 and at
 * most 340 degrees, dragging stops and the control tweens to 300. Door067CannonFire is then
 * enabled and this component disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Door067Cannon : tk2dUIBaseItemControl 
{
	public tk2dUIManager uiManager;

	/// <summary>
	/// True while UpdateBtnPosition is subscribed to OnInputUpdate; it keeps the handler from being
	/// added twice or removed when it was never added.
	/// </summary>
	private bool isBtnActive = false;

	private GameManager gameManager;

	public RoomController controller;

	private bool isUsed = false;

	/// <summary>
	/// Holds the difference between the object's angles and the touch angles at press time, so the
	/// drag continues from the current rotation instead of jumping.
	/// </summary>
	private Vector3 offset = Vector3.zero;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable()
	{
		if (uiItem)
		{
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		if (isBtnActive)
		{
			// The manager is checked first so nothing is unsubscribed when no tk2dUIManager
			// instance exists.
			if (tk2dUIManager.Instance__NoCreate != null)
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			isBtnActive = false;
	    }
	}

	void UpdateBtnPosition()
	{
		Vector3 newPos = CalculateNewPos();
		// Only Z comes from the touch; X and Y are copied back from the current rotation.
		newPos.y = transform.eulerAngles.y;
		newPos.x = transform.eulerAngles.x;
		transform.eulerAngles = newPos;

		if(uiItem.transform.eulerAngles.z < 0f || uiItem.transform.eulerAngles.z < 250f)
		{
			uiItem.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}


		else if(uiItem.transform.eulerAngles.z <= 340f)
		{
			// A Z in the range above 310 and up to 340 counts as aimed.
			if (uiItem.transform.eulerAngles.z > 310f)
			{

				controller.tutorialAnimator.SetInteger("State", 0);

				AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
				// Unsubscribes before the tween starts, so later input updates cannot overwrite
				// the tweened rotation.
				ButtonRelease();

				LeanTween.rotateZ(uiItem.gameObject, 300f, .5f).setOnComplete(() =>
				{
					
					controller.tutorialAnimator.SetInteger("State", 3);
				});

				// Enabling this component is what ClickOnCannon's enabled check waits for.
				gameObject.GetComponent<Door067CannonFire>().enabled = true;
				enabled = false;
			}
		}

			
	}

	private Vector3 CalculateNewPos()
	{
		Vector3 touchPos = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The touch components are passed in the order z, x, y, converted to world space, negated
		// and divided by 5; UpdateBtnPosition uses only the resulting z.
		Vector3 angles = -cam.ScreenToWorldPoint(new Vector3(touchPos.z, touchPos.x, touchPos.y))/5;

		angles += offset;

		return angles;
	}
	
	public void ButtonDown()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
		if (!isBtnActive)
		tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		isBtnActive = true;
		// Offset is zeroed so CalculateNewPos returns the raw touch angles. For example, a current
		// Z of 20 and a raw Z of -5 give an offset of 25, so the first update reproduces Z 20.
		offset = Vector3.zero;
		Vector3 angles = CalculateNewPos();		
		offset = transform.eulerAngles - angles;
	}
	
	public void ButtonRelease()
	{
		if (isBtnActive)
		tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		isBtnActive = false;
	}
}
