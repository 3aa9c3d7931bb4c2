/*
 * Lights the candle when the matchbox is used on it while the door is closed, the window is shut
 * and the candle is not already lit. MakeFire reads the shared door state and the inventory's
 * active item, then fades in the flame and the figure. When the figure's fade ends, it picks at
 * random which Door086HeckHand is the right one and points the tutorial animator at that hand.
 */
using System;
using UnityEngine;

public class Door086Candle : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject flame;
    public GameObject particle;
    public GameObject heck;
    public Door086Window windowController;
    /// <summary>
    /// Set true once lit, so a second use of the matchbox does nothing; Door086HeckHand sets it
    /// back to false when the wrong hand is touched.
    /// </summary>
    public bool isActive;
    public Door086HeckHand leftHand;
    public Door086HeckHand rightHand;
    /// <summary>
    /// Holds the last random pick, 1 or 2.
    /// </summary>
    public int i;



    void Start()
    {
        // Every other method here uses gameManager, so this lookup by tag must have run before
        // MakeFire is called.
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();

    }
	
 
    public void MakeFire()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            var activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null && activeItem.gameObject.name.Equals("MatchBox") && windowController.isClosed && !isActive)
            {
                isActive = true;
                controller.tutorialAnimator.SetInteger("State",0);
                activeItem.Deselect();
                AudioSource.PlayClipAtPoint(gameManager.sndMatches,Camera.main.transform.position);
                LeanTween.alpha(flame, 1f, .5f);
                heck.SetActive(true);
                LeanTween.alpha(heck, 1f, .5f).setOnComplete(() =>
                {
                    // Random.Range with int bounds excludes the upper bound, so i is 1 or 2: 1
                    // marks the left hand as right and sets tutorial state 5, while 2 marks the
                    // right hand and sets state 6.
                    i = UnityEngine.Random.Range(1, 3);
                    if (i == 1)
                    {
                        leftHand.isRight = true;
                        rightHand.isRight = false;
                        controller.tutorialAnimator.SetInteger("State",5);
                    }
                    else
                    {
                        leftHand.isRight = false;
                        rightHand.isRight = true;
                        controller.tutorialAnimator.SetInteger("State",6);
                    } 
                    
                });
                particle.SetActive(true);
            }
        }

    }
}
