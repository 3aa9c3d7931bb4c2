/*
 * Handles taps on the boiler while the door is closed, and accepts three inventory items:
 * DragonEye, Feather and Tail. Each accepted item is consumed, plays a sound and moves the
 * tutorial animator to state 4, 5 or 6. It also enables the collider of the object used in the
 * next step. The water overlay grows more opaque with each item. The Tail step swaps the boiler
 * sprite, hides the overlay and turns on Door062Mix on this same object, handing stirring over to
 * it.
 */
using UnityEngine;
using System;

public class Door062Boiler : MonoBehaviour
{
    
    private GameManager gameManager;
    public RoomController controller;
    public GameObject feather;
    public GameObject tail;
    public GameObject spoon;
    public GameObject water1;


    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickOnBoiler()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            // The active item is read once per tap, and the three name checks below compare
            // against distinct names, so at most one branch runs per tap.
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null)
            {
                if (activeItem.gameObject.name.Equals("DragonEye"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.fireIgnite, Camera.main.transform.position);
                    controller.tutorialAnimator.SetInteger("State", 4);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    // The overlay alpha goes to 0.3 after the first item and 0.6 after the second;
                    // the third item deactivates the overlay instead.
                    water1.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.3f);
                    feather.GetComponent<Collider>().enabled = true;
                }
            }
            if (activeItem != null)
            {
                if (activeItem.gameObject.name.Equals("Feather"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndCrow, Camera.main.transform.position);
                    controller.tutorialAnimator.SetInteger("State", 5);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    water1.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
                    tail.GetComponent<Collider>().enabled = true;
                }
            }
            if (activeItem != null)
            {
                if (activeItem.gameObject.name.Equals("Tail"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndSnake, Camera.main.transform.position);
                    controller.tutorialAnimator.SetInteger("State", 6);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    // The Tail step finishes brewing: the boiler's sprite changes, the spoon's
                    // collider is enabled and Door062Mix on this object is enabled before this
                    // component is switched off.
                    this.gameObject.GetComponent<tk2dSprite>().SetSprite("GreenWater");
                    water1.SetActive(false);
                    spoon.GetComponent<Collider>().enabled = true;
                    this.gameObject.GetComponent<Door062Mix>().enabled = true;
                    this.enabled = false;
                }
            }
        }
        
    }


}
