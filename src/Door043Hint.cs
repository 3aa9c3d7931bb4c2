/*
 * Reads a code entered as screen swipes in room 43. Each finished touch that moved more than
 * dragDistance pixels on either axis appends one digit for its main direction to currentValue,
 * which is then checked as a prefix of validValue. A wrong prefix clears the entry, and a full
 * match opens the door and saves progress for room 44. While the entry is incomplete, the tutorial
 * animator is set to the next expected digit. PlayAnimation shows the hint only before any digit
 * is entered.
 */
using UnityEngine;

public class Door043Hint : MonoBehaviour 
{
	private Vector2 prePosition;
	private Vector2 lastPosition;
	private GameManager gameManager;
	public float dragDistance;
	public string currentValue;
	public string validValue;
	private int value;
	public RoomController controller;
	public Animator animator;

	// Use this for initialization
	void Start () {
		gameManager = GameManager.Instance;
	}

	public void PlayAnimation() {
		if (gameManager.GetDoorState() == GameManager.DoorState.Closed && currentValue == string.Empty) {
			animator.enabled = true;
			animator.Play("Hint1");
		}
	}
	
	public void StopAnimation() {
		gameObject.GetComponent<Collider> ().enabled = true;
		animator.enabled = false;
	}

	// Update is called once per frame
	void Update () {
		if (gameManager.GetActiveRoomId () == 43) {
			if (gameManager.GetDoorState () == GameManager.DoorState.Open) {
				gameObject.SetActive(false);
				animator.enabled = false;
				enabled = false;
			}
			
			// The check below runs for every touch on every frame, not only when a swipe ends, so
			// an empty entry keeps pointing the tutorial at the first digit.
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					prePosition = touch.position;
					lastPosition = touch.position;
				}
				
				if (touch.phase == TouchPhase.Moved) {
					lastPosition = touch.position;
				}
				
				if (touch.phase == TouchPhase.Ended) {
					if (Mathf.Abs (lastPosition.x - prePosition.x) > dragDistance
					    || Mathf.Abs (lastPosition.y - prePosition.y) > dragDistance) {  //It's a drag
						
						// Ties go to the vertical branch, so an exact diagonal swipe counts as up
						// or down.
						if (Mathf.Abs (lastPosition.x - prePosition.x) > Mathf.Abs (lastPosition.y - prePosition.y)) {  //If the horizontal movement is greater than the vertical movement...
							
							// Digit mapping: right 4, left 2, up 3, down 1.
							if (lastPosition.x > prePosition.x) {  //...and if the movement was to the right)
								value = 4;
								AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
								currentValue += value.ToString ();
							} else {	//Left movement
								value = 2;
								AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
								currentValue += value.ToString ();
							}
						} else {	//the vertical movement is greater than the horizontal movement
							if (lastPosition.y > prePosition.y) {  //If the movement was up
								value = 3;
								AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
								currentValue += value.ToString ();
							} else {   //Down movement
								value = 1;
								AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
								currentValue += value.ToString ();
							}
						}
					}
				}
				
				// Example with a validValue of "4213": a swipe right then left gives "42", a valid
				// prefix, so the tutorial state becomes 1 to hint at a down swipe. A third swipe
				// right gives "424", which fails the prefix test and clears the entry.
				if (currentValue.Length <= validValue.Length) {
					if (!validValue.Substring (0, currentValue.Length).Equals (currentValue)) {
						AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
						currentValue = string.Empty;
						controller.tutorialAnimator.SetInteger ("State", 1);
					} else if (validValue.Equals (currentValue)) {
						controller.tutorialAnimator.SetInteger ("State", 0);
						AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
						controller.OpenDoor ();
						enabled = false;
						gameObject.SetActive (false);	

						if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 44) {
							PlayerPrefs.SetInt ("LastOpenedRoomID", 44);
						}
					
						PlayerPrefs.SetInt ("Room044State", 1);
						PlayerPrefs.Save ();
					}
					if (currentValue.Length < validValue.Length) {
						controller.tutorialAnimator.SetInteger ("State", int.Parse (validValue.Substring (currentValue.Length, 1)));
					}
				} else {
					// Reached only if the entry has grown longer than validValue; it is cleared
					// the same way as a wrong prefix.
					AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
					currentValue = string.Empty;
					controller.tutorialAnimator.SetInteger ("State", 1);
				}
			}
		}
	}
}
