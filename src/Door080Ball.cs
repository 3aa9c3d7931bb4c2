/*
 * Runs a pin-swapping shuffle with a ball that follows pins[1]. Move lowers the pins and starts a
 * shuffle. Ball then arranges the pins into a base order: pins[0] left, pins[1] centre, pins[2]
 * right. LeanMove runs fixed swaps plus a closing one chosen by posBall, and SetDefault shows the
 * ball and points the tutorial animator at its slot.
 */
using UnityEngine;

public class Door080Ball : MonoBehaviour {

	public GameObject ball;
    /// <summary>
    /// The tweens index these 0 to 2; the slot X positions are -0.6, 0 and 0.6, matched with a
    /// tolerance of 0.1.
    /// </summary>
    public GameObject[] pins;
    private GameManager gameManager;
    public bool isEnd, isUsed;
    public int posBall;
    public RoomController controller;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // The int overload of Random.Range excludes its upper bound, so posBall is 1 to 5.
        posBall = Random.Range(1, 6);
	}

    public void Move() {
        ball.GetComponent<Collider>().enabled = false;
        controller.tutorialAnimator.SetInteger("State", 0);
        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
        foreach (GameObject pin in pins) {
            pin.GetComponent<Collider>().enabled = false;
        }
        foreach (GameObject pin in pins) {
            // When a pin reaches the lowered Y of -1.1 after 0.5 seconds, the ball is hidden, a
            // new posBall is drawn and the shuffle starts.
            LeanTween.moveLocalY(pin, -1.1f, 0.5f).setOnComplete(() => { 
                ball.SetActive(false);
                posBall = Random.Range(1, 6);
                Ball();
            });
        }
    }

    /// <summary>
    /// Ends every shuffle: each posBall branch of LeanMove calls it to reveal the ball and let the
    /// pins take input again.
    /// </summary>
    public void SetDefault() {
        ball.SetActive(true);
        foreach (GameObject pin in pins) {
            pin.GetComponent<Collider>().enabled = true;
        }
        // Maps the ball's slot to a tutorial state: left gives 1, centre gives 2, right gives 3;
        // an X outside all three bands leaves the state unchanged.
        if (ball.transform.localPosition.x >= -0.7f && ball.transform.localPosition.x <= -0.5f) {
            controller.tutorialAnimator.SetInteger("State", 1);
        } else if (ball.transform.localPosition.x >= -0.1f && ball.transform.localPosition.x <= 0.1f) {
            controller.tutorialAnimator.SetInteger("State", 2);
        } else if (ball.transform.localPosition.x >= 0.5f && ball.transform.localPosition.x <= 0.7f) {
            controller.tutorialAnimator.SetInteger("State", 3);
        }

    }

    void Update () {
        // The ball's X is copied from pins[1] every frame, so moving pins[1] is what moves the
        // ball; Y is fixed at -0.87 and Z is kept.
        ball.transform.localPosition = new Vector3(pins[1].transform.localPosition.x, -0.87f, ball.transform.localPosition.z);
	}

    /// <summary>
    /// Each branch swaps pins two at a time with 0.3-second tweens until the base order is reached,
    /// given that the three pins fill the three slots, then hands over to LeanMove.
    /// </summary>
    public void Ball() {
        if (ball.transform.localPosition.x >= -0.7f && ball.transform.localPosition.x <= -0.5f) {
            // Ball on the left with pins[0] in the centre: one swap of pins[0] and pins[1]
            // restores the base order.
            if (pins[0].transform.localPosition.x >= -0.1f && pins[0].transform.localPosition.x <= 0.1f) {
                LeanTween.moveLocalX(pins[0], -0.6f, 0.3f);
                LeanTween.moveLocalX(pins[1], 0, 0.3f).setOnComplete(() => { LeanMove(); });
            } else {
                LeanTween.moveLocalX(pins[2], 0.6f, 0.3f);
                LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(() => {
                    LeanTween.moveLocalX(pins[0], -0.6f, 0.3f);
                    LeanTween.moveLocalX(pins[1], 0, 0.3f).setOnComplete(() => { LeanMove(); });
                });
            }
        } else if (ball.transform.localPosition.x <= 0.7f && ball.transform.localPosition.x >= 0.5f) {
            // Ball on the right with pins[2] in the centre: swapping pins[1] and pins[2] is
            // enough.
            if (pins[2].transform.localPosition.x >= -0.1f && pins[2].transform.localPosition.x <= 0.1f) {
                LeanTween.moveLocalX(pins[1], 0, 0.3f);
                LeanTween.moveLocalX(pins[2], 0.6f, 0.3f).setOnComplete(() => { LeanMove(); });
            } else {
                LeanTween.moveLocalX(pins[2], 0, 0.3f);
                LeanTween.moveLocalX(pins[0], -0.6f, 0.3f).setOnComplete(() => {
                    LeanTween.moveLocalX(pins[1], 0, 0.3f);
                    LeanTween.moveLocalX(pins[2], 0.6f, 0.3f).setOnComplete(() => { LeanMove(); });

                });
            }
        } else if (ball.transform.localPosition.x >= -0.1f && ball.transform.localPosition.x <= 0.1f) {
            // Ball in the centre with pins[2] on the left, so pins[0] is on the right: three
            // chained swaps reach the base order.
            if (pins[2].transform.localPosition.x >= -0.7f && pins[2].transform.localPosition.x <= -0.5f) {
                LeanTween.moveLocalX(pins[2], 0, 0.3f);
                LeanTween.moveLocalX(pins[1], -0.6f, 0.3f).setOnComplete(() => {
                    LeanTween.moveLocalX(pins[0], 0, 0.3f);
                    LeanTween.moveLocalX(pins[2], 0.6f, 0.3f).setOnComplete(() => {
                        LeanTween.moveLocalX(pins[1], 0, 0.3f);
                        LeanTween.moveLocalX(pins[0], -0.6f, 0.3f).setOnComplete(() => {
                            LeanMove();
                        });
                    });
                });
            } else {
                LeanMove();
            }
        }
    }

    /// <summary>
    /// Six fixed swaps carry the base order round and back to itself; each one starts when the
    /// previous pair's tween completes. For example, after the first swap pins[1] is left and
    /// pins[0] centre, and after the third pins[1] is centre again. A posBall branch then places
    /// pins[1].
    /// </summary>
    public void LeanMove() {
        // Only the second tween of each pair carries the callback; both last 0.3 seconds, so they
        // finish together.
        LeanTween.moveLocalX(pins[1], -0.6f, 0.3f);
        LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(() => {
            LeanTween.moveLocalX(pins[0], 0.6f, 0.3f);
            LeanTween.moveLocalX(pins[2], 0, 0.3f).setOnComplete(() => {
                LeanTween.moveLocalX(pins[1], 0, 0.3f);
                LeanTween.moveLocalX(pins[2], -0.6f, 0.3f).setOnComplete(() => {
                    LeanTween.moveLocalX(pins[0], 0, 0.3f);
                    LeanTween.moveLocalX(pins[1], 0.6f, 0.3f).setOnComplete(() => {
                        LeanTween.moveLocalX(pins[2], 0, 0.3f);
                        LeanTween.moveLocalX(pins[0], -0.6f, 0.3f).setOnComplete(() => {
                            LeanTween.moveLocalX(pins[1], 0, 0.3f);
                            LeanTween.moveLocalX(pins[2], 0.6f, 0.3f).setOnComplete(() => {
                                // Traced from the base order: posBall 1 leaves pins[1], and with
                                // it the ball, on the left (tutorial state 1). Values 2 and 5
                                // leave it on the right (state 3), and 3 and 4 in the centre
                                // (state 2).
                                if (posBall == 1) {
                                    LeanTween.moveLocalX(pins[1], -0.6f, 0.3f);
                                    LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(() => { SetDefault(); });
                                } else if (posBall == 2) {
                                    LeanTween.moveLocalX(pins[1], 0.6f, 0.3f);
                                    LeanTween.moveLocalX(pins[2], 0, 0.3f).setOnComplete(() => {
                                        LeanTween.moveLocalX(pins[0], 0, 0.3f);
                                        LeanTween.moveLocalX(pins[2], -0.6f, 0.3f).setOnComplete(() => { SetDefault();});
                                    });
                                } else if (posBall == 3) {
                                    // Three swaps ending with pins[0] right, pins[1] centre and
                                    // pins[2] left; posBall 4 below runs the same steps.
                                    LeanTween.moveLocalX(pins[1], -0.6f, 0.3f);
                                    LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(() => {
                                        LeanTween.moveLocalX(pins[0], 0.6f, 0.3f);
                                        LeanTween.moveLocalX(pins[2], 0, 0.3f).setOnComplete(() => {
                                            LeanTween.moveLocalX(pins[1], 0, 0.3f);
                                            LeanTween.moveLocalX(pins[2], -0.6f, 0.3f).setOnComplete(() => { SetDefault(); });
                                        });
                                    });
                                } else if (posBall == 4) {
                                    LeanTween.moveLocalX(pins[1], -0.6f, 0.3f);
                                    LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(() => {
                                        LeanTween.moveLocalX(pins[0], 0.6f, 0.3f);
                                        LeanTween.moveLocalX(pins[2], 0, 0.3f).setOnComplete(() => {
                                            LeanTween.moveLocalX(pins[1], 0, 0.3f);
                                            LeanTween.moveLocalX(pins[2], -0.6f, 0.3f).setOnComplete(() => { SetDefault(); });
                                        });
                                    });
                                } else if (posBall == 5) {
                                    LeanTween.moveLocalX(pins[1], 0.6f, 0.3f);
                                    LeanTween.moveLocalX(pins[2], 0, 0.3f).setOnComplete(() => {
                                        LeanTween.moveLocalX(pins[0], 0, 0.3f);
                                        LeanTween.moveLocalX(pins[2], -0.6f, 0.3f).setOnComplete(() => { SetDefault(); });
                                    });
                                } else if (posBall == 6) {
                                    LeanTween.moveLocalX(pins[1], -0.6f, 0.3f);
                                    LeanTween.moveLocalX(pins[0], 0, 0.3f).setOnComplete(() => { SetDefault(); });
                                }
                            });
                        });
                    });
                });
            });
        });
    }
}
