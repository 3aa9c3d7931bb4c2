/*
 * Runs the scare before the ghost appears. Glimmer flickers the dark overlay through a chain of
 * alpha tweens that ends at 0.9. Four seconds later TimerLight screams, flashes the full ghost
 * with the overlay cleared and vibrates. Two seconds after that TimerGhost darkens the room and
 * hides the ghost again. After two more seconds, TimeGhostFull starts Door075Ghost.MoveGhost and
 * fades the overlay away.
 */
using UnityEngine;

public class Door075Light : MonoBehaviour {

    public GameObject ghostFull, ghost, dark;
    public Animator animator;
    private GameManager gameManager;



    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }


   

	/// <summary>
	/// The flicker tweens add up to 3.2 seconds, so the scream comes about 7.2 seconds after
	/// Glimmer starts.
	/// </summary>
	public void Glimmer() {
		animator.SetInteger ("State", 0);
		LeanTween.alpha(dark, 0.2f, 0.4f).setOnComplete(()=> {
			LeanTween.alpha(dark, 0f, 0.3f).setOnComplete(()=> {
				LeanTween.alpha(dark, 0.3f, 0.4f).setOnComplete(()=> {
					LeanTween.alpha(dark, 0f, 0.3f).setOnComplete(()=> {
						LeanTween.alpha(dark, 0.5f, 0.3f).setOnComplete(()=> {
							LeanTween.alpha(dark, 0f, 0.4f).setOnComplete(()=> {
								LeanTween.alpha(dark, 0.6f, 0.2f).setOnComplete(()=> {
									LeanTween.alpha(dark, 0f, 0.3f).setOnComplete(()=> {
										LeanTween.alpha(dark, 0.3f, 0.3f).setOnComplete(()=> {
											LeanTween.alpha(dark, 0f, 0.2f).setOnComplete(()=> {
												LeanTween.alpha(dark, 0.9f, 0.1f).setOnComplete(()=> {
													Invoke("TimerLight", 4f);
												});
											});
										});
									});
								});
							});
						});
					});
				});
			});
		});
	}

    void TimerLight() {

        AudioSource.PlayClipAtPoint(gameManager.sndScream, Camera.main.transform.position);
        ghostFull.SetActive(true);
        LeanTween.alpha(dark, 0f, 0.1f).setOnComplete(()=> {
            // Vibrates only once the overlay has cleared, in step with the full ghost showing.
            Handheld.Vibrate();
            Invoke("TimerGhost", 2f);
        });
    }

    void TimerGhost() {
        LeanTween.alpha(dark, 0.9f, 0.1f).setOnComplete(()=> {
            ghostFull.SetActive(false);
            Invoke("TimeGhostFull", 2f);
        });
    }

    void TimeGhostFull() {

		// MoveGhost activates the ghost itself, so the ghost object may still be inactive at this
		// point.
		ghost.GetComponent<Door075Ghost> ().MoveGhost ();

        LeanTween.alpha(dark, 0f, 0.5f).setOnComplete(()=> {
            // The component is disabled only after the final fade finishes.
            this.enabled = false;
        });
    }

	
}
