/*
 * A draggable weight that follows the touch only vertically while pressed, keeping the grab offset
 * found in ButtonDown so the object does not jump to the finger. Pulling it below -0.5 local y
 * ends the drag and disables its collider. It then spins the minute arrow, advances the hour arrow
 * through Switches and tweens the weight back up to 0.5. After that, ShowBird slides the bird out
 * and swings the key in. Update keeps weight2 mirrored opposite this weight every frame. Wait
 * later closes the key away, returns the bird and re-enables this collider.
 */
using UnityEngine;

public class Door072Weight : tk2dUIBaseItemControl
{
    /// <summary>
    /// True while UpdateBtnPosition is subscribed to OnInputUpdate; it stops a second press from
    /// adding the handler twice and tells OnDisable and ButtonRelease whether to unsubscribe.
    /// </summary>
    bool isBtnActive = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject weight2, minArrow, hourArrow, bird, keyWrapper, key;
    float posWeight;
    public int switches = 0;
    /// <summary>
    /// Object position minus the touch point at press time, added to every later touch point.
    /// </summary>
    private Vector3 offset = Vector3.zero;



    void Start () {
        gameManager = GameManager.Instance;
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
            // Unsubscribes only when a UI manager instance already exists.
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            
            isBtnActive = false;
        }
    }

	private void UpdateBtnPosition()
	{
		// Only y is taken from the touch point; x and z are put back from the current position, so
		// the weight can move only up and down.
		Vector3 pos = CalculateNewPos ();

		pos.x = transform.position.x;
		pos.z = transform.position.z;

		transform.position = pos;


		// Above 0.5 local y the item is pinned at (-0.07, 0.5), which caps the drag at the top.
		if (uiItem.transform.localPosition.y > 0.5f) {
			uiItem.transform.localPosition = new Vector3 (-0.07f, 0.5f, 0);

		} 
		// Going below -0.5 counts as one full pull. The drag is released and the collider stays
		// off, so the weight cannot be grabbed while the clock animates.
		if (uiItem.transform.localPosition.y < -0.5f) {

			controller.tutorialAnimator.SetInteger ("State", 0);
			ButtonRelease ();
			GetComponent<Collider> ().enabled = false;
			uiItem.transform.localPosition = new Vector3 (-0.07f, -0.5f, 0);

			// The minute arrow makes a full turn in two 2-second halves, first to 180 degrees and
			// then to 360.
			LeanTween.rotateZ (minArrow, 180, 2).setOnComplete (() => {
				LeanTween.rotateZ (minArrow, 360, 2);
			});

			Switches ();

			// The weight rises back to 0.5 over 4 seconds, and ShowBird runs only once it has
			// arrived.
			LeanTween.moveLocalY (gameObject, 0.5f, 4).setOnComplete (() => {
				ShowBird ();


			});



			AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);


		}
	}



	/// <summary>
	/// The depth given to ScreenToWorldPoint is the distance from the camera to the object's z, so
	/// the touch is projected onto the object's own plane before the offset is added.
	/// </summary>
	private Vector3 CalculateNewPos()
	{
		// Here we need to calculate intersection between mouse ray and X,Y plane
		Vector2 screenPos = uiItem.Touch.position;

		Camera renderCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 pos = renderCamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, transform.position.z - renderCamera.transform.position.z));
		pos.z = transform.position.z;


		pos += offset; 


		return pos;
	}

    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }

        isBtnActive = true;

        // The offset is zeroed first so that CalculateNewPos returns the raw touch point. For
        // example, an object at y 0.3 pressed at y 0.1 gets offset 0.2, and later touches are
        // shifted up by 0.2.
        offset = Vector3.zero;
        Vector3 pos = CalculateNewPos();
        offset = transform.position - pos;


        AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        
        isBtnActive = false;
        
    }



	private void Update () {
		// weight2 is set to the negative of this weight's y, so 0.4 here puts weight2 at -0.4 and
		// the two weights move in opposite directions.
		posWeight = transform.localPosition.y;

		if (weight2 != null) {
			if (transform.localPosition.y > 0) {
				weight2.transform.localPosition = new Vector3 (0.07f, -posWeight, 0);
			} else if (transform.localPosition.y == 0) {
				weight2.transform.localPosition = new Vector3 (0.07f, 0, 0);
			} else {
				weight2.transform.localPosition = new Vector3 (0.07f, -posWeight, 0);

			}

			if (key != null) {
				// The key becomes clickable once its local y scale grows past 1.
				if (key.transform.localScale.y > 1f) {
					if (key.GetComponent<Collider> () != null) {
						key.GetComponent<Collider> ().enabled = true;
					}
				}
			}

		}
	}

	/// <summary>
	/// Counts pulls. Pulls 1 to 11 each turn the hour arrow to a fixed angle over 4 seconds. The
	/// twelfth pull resets the count to 0 and returns the arrow to 0, so the thirteenth pull starts
	/// again at case 1.
	/// </summary>
	private void Switches() {
		switches++;

		switch (switches) {
		case 1:
			LeanTween.rotateZ (hourArrow, -20, 4);
			break;
		case 2:
			LeanTween.rotateZ (hourArrow, -50, 4);
			break;
		case 3:
			LeanTween.rotateZ (hourArrow, -90, 4);
			break;
		case 4:
			LeanTween.rotateZ (hourArrow, -125, 4);
			break;
		case 5:
			LeanTween.rotateZ (hourArrow, -155, 4);
			break;
		case 6:
			LeanTween.rotateZ (hourArrow, -180, 4);
			break;
		case 7:
			LeanTween.rotateZ (hourArrow, -205, 4);
			break;
		case 8:
			LeanTween.rotateZ (hourArrow, -235, 4);
			break;
		case 9:
			LeanTween.rotateZ (hourArrow, -270, 4);
			break;
		case 10:
			LeanTween.rotateZ (hourArrow, -310, 4);
			break;
		case 11:
			LeanTween.rotateZ (hourArrow, -335, 4);
			break;
		case 12:
			switches = 0;
			LeanTween.rotateZ (hourArrow, 0, 4);
			break;
		}
	}

	/// <summary>
	/// The bird slides out to x 1 and the key wrapper then rotates to 0. The key collider opens for
	/// a one-second window before Wait runs.
	/// </summary>
	private void ShowBird() {

		AudioSource.PlayClipAtPoint (gameManager.sndClock, Camera.main.transform.position);
		LeanTween.moveLocalX (bird, 1, 0.5f).setOnComplete (()=> {
			LeanTween.rotateZ (keyWrapper, 0, 0.5f).setOnComplete (()=> {
				controller.tutorialAnimator.SetInteger ("State", 5);
				key.GetComponent<Collider> ().enabled = true;
				Invoke ("Wait", 1f);
			});

		});


	}

	private void Wait() {

		// The tutorial state goes back to 0 only if the key is still at or above y -0.2. The key
		// collider is then closed in every case.
		if (key.transform.localPosition.y >= -0.2f) {
			controller.tutorialAnimator.SetInteger ("State", 0);
		}
		key.GetComponent<Collider> ().enabled = false;

		LeanTween.rotateZ (keyWrapper, 90, 0.5f).setOnComplete (()=> {

			// rotation.z is the z component of the key's world rotation quaternion, not an angle
			// in degrees.
			if(key.transform.rotation.z!=0) {
				controller.tutorialAnimator.SetInteger ("State", 4);
			}
			else {
				GetComponent<Collider> ().enabled = false;
				controller.tutorialAnimator.SetInteger ("State", 2);
				this.enabled = false;
			}


			// In both branches the bird returns to x 1.55, and this weight's collider is enabled
			// again when it arrives.
			LeanTween.moveLocalX (bird, 1.55f, 0.5f).setOnComplete (()=> {
				GetComponent<Collider> ().enabled = true;
			});

		});


	}
}
