/*
 * Plays the ghost's appearance. Awake caches the rest positions and starts an endless bob of the
 * wrapper through GhostFly and Restart. MoveGhost shows and fades the ghost in, then Invoke chains
 * Timer, Timer2 and HideGhost two seconds apart. Each step fades out, moves and rescales the ghost
 * with its foot, fades back in and laughs. HideGhost deactivates the ghost, makes the handle and
 * key clickable and restores the start transform. Update copies the ghost's colour and scale to
 * the foot, so the fades and size changes apply to it too.
 */
using UnityEngine;

public class Door075Ghost : MonoBehaviour {

    public tk2dSprite foot;
    private Color ghostColor;
    /// <summary>
    /// posY is the wrapper's rest height for bobbing; footX keeps the foot's x while its y is
    /// changed.
    /// </summary>
    private float posY, height, footX;
    private Vector3 footStart;
    public GameObject ghostWrapper, handle, key;
    public RoomController controller;
    private GameManager gameManager;

    // Awake, not Start: MoveGhost switches the ghost on and plays its laugh in the same call,
    // before a Start would run.
    void Awake()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        posY = ghostWrapper.transform.localPosition.y;
        footX = foot.transform.localPosition.x;
        footStart = foot.transform.localPosition;
        GhostFly();
    }


	public void MoveGhost() {
		gameObject.SetActive (true);

		LeanTween.alpha (gameObject, 1, 0.5f).setOnComplete (() => {
			Invoke ("Timer", 2f);

		});

		AudioSource.PlayClipAtPoint (gameManager.sndLaughter, Camera.main.transform.position);
	}



    private void Timer()
    {
        LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(()=> {
            // Scale 0.9 pairs with foot y -1.7 here, and scale 0.7 pairs with foot y -1.3 in
            // Timer2.
            transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            transform.localPosition = new Vector3(-0.14f, -0.4f, -1);
            foot.transform.localPosition = new Vector2(footX,-1.7f);

            LeanTween.alpha(gameObject, 1, 0.5f);
            AudioSource.PlayClipAtPoint(gameManager.sndLaughter, Camera.main.transform.position);
            Invoke("Timer2", 2f);
        });
    }

    private void Timer2()
    {
        LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(()=> {
            foot.transform.localPosition = new Vector3(footX, -1.3f, 1);
            transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            transform.localPosition = new Vector3(-0.14f, 0.2f, -1);

            LeanTween.alpha(gameObject, 1, 0.5f);
            AudioSource.PlayClipAtPoint(gameManager.sndLaughter, Camera.main.transform.position);
            Invoke("HideGhost", 2f);
        });
    }

    void HideGhost()
    {
        LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(()=> {
            gameObject.SetActive(false);

            handle.GetComponent<Collider>().enabled = true;
			key.GetComponent<Collider> ().enabled = true;

			// Scale 1 and the start positions of the ghost and its foot are restored after hiding,
			// ready for the next MoveGhost.
			transform.localScale = new Vector3(1f, 1f, 1f);
			transform.localPosition = new Vector3(-0.14f, -0.76f, -1);
			foot.transform.localPosition = footStart;

        });
    }

    void GhostFly()
    {
        // The bob height is 0.1 at scales 1 and 0.9 and 0.05 at 0.7. It is read at the start of
        // each cycle, so a new scale takes effect on the next bob.
        if (gameObject.transform.localScale.x >= 0.9f)
        {
            height = 0.1f;
        }
        else
        {
            height = 0.05f;
        }

        // Each cycle rises for one second and falls for one second, and Restart then begins the
        // next, with no end condition here.
        LeanTween.moveLocalY(ghostWrapper, posY+height, 1f).setOnComplete(()=> {
            LeanTween.moveLocalY(ghostWrapper, posY, 1f).setOnComplete(()=> {
                Restart();
            });
        });
    }

    void Restart() {
        GhostFly();
    }

    void Update()
    {
        // Update runs only while the ghost is active, so the foot is synced only then.
        ghostColor = gameObject.GetComponent<tk2dSprite>().color;

        foot.color = ghostColor;
        foot.gameObject.transform.localScale = gameObject.transform.localScale;

    }



}
