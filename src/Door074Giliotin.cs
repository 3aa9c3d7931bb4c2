/*
 * A press-and-hold guillotine game. OnDown starts a tremble loop; each left-right swing ends in
 * Repeat, which counts swings and may drop the blade. The outcome is decided when the blade lands.
 * If the finger is still down, the player loses: blood shows and HideBlood resets everything. If
 * the finger was lifted during the fall, the player wins: the hook and key wrapper rotate open and
 * the key becomes clickable. Releasing while the blade is still up shows TooFast.
 */
using UnityEngine;

public class Door074Giliotin : MonoBehaviour {

    public GameObject blade, blood, text, keyWrapper, hook, key;
    /// <summary>
    /// isUsed means the finger is held. isActive blocks OnDown while the blade is falling or
    /// resetting. isUsedBlade keeps BladeDown from starting twice.
    /// </summary>
    public bool isUsed = false, isActive = false, isUsedBlade = false;
    private Vector3 posBlade;
    private float time;
    public int timeToDo = 0;
    private GameManager gameManager;
    public RoomController controller;

    

	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // Rest position of the blade; the tremble swings 0.005 either side of its x.
        posBlade = blade.transform.localPosition;
        time = 0.15f;
    }

	public void OnDown() {
		if (!isActive) {

			isUsed = true;

			text.GetComponent<tk2dSprite> ().SetSprite ("LetsPlay");
			// A tremble left over from a quick release stops, so only one loop counts.
			LeanTween.cancel (blade);
			TrembleBlade ();

			AudioSource.PlayClipAtPoint (gameManager.sndClick, Camera.main.transform.position);

		}
	}

    public void OnRelease() {

		isUsed = false;
		timeToDo = 0;
		// 2.8 is the raised height HideBlood returns the blade to, so a release at that height
		// came before any drop.
		if (blade.transform.localPosition.y >= 2.8f) {
			text.GetComponent<tk2dSprite> ().SetSprite ("TooFast");
			AudioSource.PlayClipAtPoint (gameManager.sndDz, Camera.main.transform.position);
		}
		time = 0.15f;
	}

    void TrembleBlade () {
        // A release stops the loop here, because the next swing is not started.
        if (isUsed) {
			LeanTween.moveLocalX (blade, posBlade.x - 0.005f, time).setOnComplete (() => {
				LeanTween.moveLocalX (blade, posBlade.x + 0.005f, time).setOnComplete (() => {
					Repeat ();
				});
			});
		}
	}
    void Repeat () {
        timeToDo++;
        TrembleBlade ();

		// Each call draws a new integer from 5 to 19, since Random.Range excludes the maximum for
		// ints. At timeToDo 8 a draw of 5, 6 or 7 drops the blade, and from timeToDo 20 on the
		// blade always drops. Repeat only fires from a finished swing, and BladeDown needs isUsed,
		// so a win needs the finger lifted during the 0.23-second fall.
		if (timeToDo > Random.Range (5, 20)) {
			BladeDown ();
			controller.tutorialAnimator.SetInteger ("State", 0);

		}

		if (timeToDo >= 5) {
			// After five swings each half-swing shortens from 0.15 to 0.1 seconds; OnRelease
			// restores 0.15.
			time = 0.1f;
		} 
	}

    void BladeDown() {
        if (isUsed && !isUsedBlade) {
			isUsedBlade = true;
			isActive = true;
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
			// The blade falls to 0.2 in 0.23 seconds, and isUsed is read only when it lands.
			LeanTween.moveLocalY (blade, 0.2f, 0.23f).setOnComplete (() => {
				if (isUsed) {
					isUsed = false;
					text.GetComponent<tk2dSprite> ().SetSprite ("YouLose");
					blood.SetActive (true);
					HideBlood ();
					AudioSource.PlayClipAtPoint (gameManager.sndBlow, Camera.main.transform.position);
				} else {
					isUsed = false;
					GetComponent<Collider> ().enabled = false;
					LeanTween.alpha (text, 0, 1);

					AudioSource.PlayClipAtPoint (gameManager.sndMagic, Camera.main.transform.position);
					LeanTween.rotateZ (hook, 0, 0.5f).setOnComplete (()=> {
						LeanTween.rotateZ (keyWrapper, 0, 0.5f).setOnComplete (()=> {
							key.GetComponent<Collider> ().enabled = true;
							controller.tutorialAnimator.SetInteger ("State", 2);
							this.enabled = false;
						});
					});
				}
			});
		}
	}

    /// <summary>
    /// The blood fades over one second, and isUsedBlade is then cleared. The blade rises back to
    /// 2.8 over one second, after which the count and isActive are reset. The blood's alpha goes
    /// back to 1, because the fade left it at 0.
    /// </summary>
    void HideBlood() {
        LeanTween.alpha(blood, 0, 1).setOnComplete(()=> {
            isUsedBlade = false;
            LeanTween.moveLocalY(blade, 2.8f, 1f).setOnComplete(()=> {
                text.GetComponent<tk2dSprite>().SetSprite("LetsPlay");
                timeToDo = 0;
                isActive = false;
                blood.SetActive(false);
                blood.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                controller.tutorialAnimator.SetInteger("State", 1);
            });
        });
    }
}
