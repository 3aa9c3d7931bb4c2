/*
 * Handles a touch on one of the figure's two hands, after Door086Candle has set isRight on both.
 * The right hand plays a sound, reveals the key and fades the figure out. The wrong hand also
 * fades the figure, puts out the flame, and clears the candle's isActive so the matchbox can be
 * used again.
 */
using UnityEngine;

public class Door086HeckHand : MonoBehaviour
{

    public bool isRight;
    public GameObject key;
    public GameObject flame;
    public GameObject particle;
    public GameObject heck;
    public GameObject matchBox;
    public Door086Candle candleController;
    private GameManager gameManager;
    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
    }

    public void TouchHand()
    {
        if (isRight)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndMagic,Camera.main.transform.position);
            controller.tutorialAnimator.SetInteger("State",0);
            key.SetActive(true);
            LeanTween.alpha(heck, 0f, .3f).setOnComplete(() =>
            {
                heck.SetActive(false);
            });
        }
        else
        {
            controller.tutorialAnimator.SetInteger("State",0);
            AudioSource.PlayClipAtPoint(gameManager.sndDz,Camera.main.transform.position);
            LeanTween.alpha(heck, 0f, .3f).setOnComplete(() =>
            {
                heck.SetActive(false);
            });
            particle.SetActive(false);
            // The candle is reset only after the flame has faded; until then MakeFire still sees
            // isActive as true and does nothing. The callback then sets tutorial state 3.
            LeanTween.alpha(flame, 0f, .3f).setOnComplete(() =>
            {
               candleController.isActive = false;
                controller.tutorialAnimator.SetInteger("State",3);
            });
        }
    }
}
