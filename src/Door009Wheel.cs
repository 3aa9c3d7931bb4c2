/*
 * Turns the room 9 wheel and keeps the tutorial animator in step with it. Left rotates the wheel
 * 90° down and Right rotates it 135° up, each by a 0.5 s tween that plays a push sound. isBusy
 * blocks new turns until the tween completes. The completion callback then calls Tutorial, so the
 * hint always reflects the angle the wheel settled on. The lever also calls Tutorial after
 * ControlWheel, so the sprite ids it reads already include any change made by that release.
 */
using UnityEngine;

public class Door009Wheel : MonoBehaviour
{

    public GameObject wheel;
    /// <summary>
    /// Set for the length of a turn tween. Taps made during that time are ignored, so turns never
    /// stack.
    /// </summary>
    public bool isBusy = false;
    public RoomController controller;
    public GameObject panda;
    public GameObject cocount;
    public GameObject rabbit;
    public GameObject cake;
    private GameManager gameManager;


    private void Start()
    {
        gameManager = GameManager.Instance;
    }

    public void Left()
    {
        if (!isBusy)
        {
            isBusy = true;
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            // The target is computed from the current euler z. For example, 45 gives -45, which is
            // later read back as 315.
            LeanTween.rotateZ(wheel, wheel.transform.eulerAngles.z - 90f, 0.5f).setOnComplete(() =>
            {
                isBusy = false;
                Tutorial();
            });
        }
    }

    public void Right()
    {
        if (!isBusy)
        {
            isBusy = true;
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            // Starting from 0, repeated Right turns land on 135, 270, 45 (405), 180, 315, 90, 225
            // and back to 0. Left's 90° steps move between these in the other direction.
            LeanTween.rotateZ(wheel, wheel.transform.eulerAngles.z + 135f, 0.5f).setOnComplete(() =>
            {
                isBusy = false;
                Tutorial();
            });
        }
    }

    /// <summary>
    /// Picks the tutorial state from how far the puzzle has got, judged by each animal's sprite id,
    /// and from the wheel angle. In each stage the current animal's window gives 3, an angle one
    /// Left turn away from it gives 2, and other angles give 1. Once the cake shows sprite id 10,
    /// the state is 0.
    /// </summary>
    public void Tutorial()
    {
        // This branch chain is read from the outermost stage inward. A target counts as done here
        // when its id equals 5, 7 or 14, and the cake when it equals 10. Only the deepest
        // unfinished stage decides the result.
        if (panda.GetComponent<tk2dSprite>().spriteId != 5 )
        {
            if (wheel.transform.eulerAngles.z > 40f && wheel.transform.eulerAngles.z < 50f)
            {
                controller.tutorialAnimator.SetInteger("State", 3);
            }
            else {
                controller.tutorialAnimator.SetInteger("State", 1);
            }
            // These later ifs overwrite the earlier result, so order matters. At angle 135 the
            // state is first set to 1 and then replaced with 2.
            if (wheel.transform.eulerAngles.z > 125f)
            {
                if (wheel.transform.eulerAngles.z < 145f)
                {
                    controller.tutorialAnimator.SetInteger("State", 2);
                }
            }
        }
        else
        {
            // Each SetInteger(1) before a deeper check is a default. Any branch below may replace
            // it, and only the last write made in a call reaches the animator.
            controller.tutorialAnimator.SetInteger("State", 1);
            if (cocount.GetComponent<tk2dSprite>().spriteId != 7 )
            {
                if (wheel.transform.eulerAngles.z > 80f && wheel.transform.eulerAngles.z < 100f)
                {
                    controller.tutorialAnimator.SetInteger("State", 3);
                }
                else
                {
                    controller.tutorialAnimator.SetInteger("State", 1);
                }
                // The 2-window for the coconut stage is 170–190. That is 90 above its own 80–100
                // window, so one Left turn from there reaches the goal.
                if (wheel.transform.eulerAngles.z > 170f)
                {
                    if (wheel.transform.eulerAngles.z < 190f)
                    {
                        controller.tutorialAnimator.SetInteger("State", 2);
                    }
                }
            }
            else {
                controller.tutorialAnimator.SetInteger("State", 1);
                if (rabbit.GetComponent<tk2dSprite>().spriteId != 14)
                {
                    if (wheel.transform.eulerAngles.z > 125f && wheel.transform.eulerAngles.z < 145f)
                    {
                        controller.tutorialAnimator.SetInteger("State", 3);
                    }
                    else
                    {
                        controller.tutorialAnimator.SetInteger("State", 1);
                    }
                    if (wheel.transform.eulerAngles.z > 215f)
                    {
                        if (wheel.transform.eulerAngles.z < 235f)
                        {
                            controller.tutorialAnimator.SetInteger("State", 2);
                        }
                    }
                }
                else
                {
                    controller.tutorialAnimator.SetInteger("State", 1);
                    if (cake.GetComponent<tk2dSprite>().spriteId != 10 )
                    {
                        // In this stage the 3-window is 0 up to 10.
                        if (wheel.transform.eulerAngles.z >= 0f && wheel.transform.eulerAngles.z < 10f)
                        {
                            controller.tutorialAnimator.SetInteger("State", 3);
                        }
                        else
                        {
                            controller.tutorialAnimator.SetInteger("State", 1);
                        }
                        // Unlike the earlier stages, three windows give 2 here: around 270, 180
                        // and 90, which are three, two and one Left turns above 0.
                        if (wheel.transform.eulerAngles.z > 260f)
                        {
                            if (wheel.transform.eulerAngles.z < 280f)
                            {
                                controller.tutorialAnimator.SetInteger("State", 2);
                            }
                        }
                        if (wheel.transform.eulerAngles.z > 170f)
                        {
                            if (wheel.transform.eulerAngles.z < 190f)
                            {
                                controller.tutorialAnimator.SetInteger("State", 2);
                            }
                        }
                        if (wheel.transform.eulerAngles.z > 80f)
                        {
                            if (wheel.transform.eulerAngles.z < 100f)
                            {
                                controller.tutorialAnimator.SetInteger("State", 2);
                            }
                        }
                    }
                    else {
                        // Reached only when panda, coconut, rabbit and cake all hold their done
                        // ids, which clears the tutorial.
                        controller.tutorialAnimator.SetInteger("State", 0);
                    }
                }
            }
        }
    }

    



}
