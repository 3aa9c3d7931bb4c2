/*
 * Starts the projector when the item named Candle is applied while the door is closed. The candle
 * leaves the inventory, the AudioSource here is enabled, each wheel in the wheels array starts
 * spinning, and the light fades in over 1 s. Only after that fade does the light begin blinking
 * and the particles, keypad and tutorial state 7 appear, so the keypad cannot be used before then.
 */
using UnityEngine;

public class Door025Projector : MonoBehaviour
{
    GameManager gameManager;
    public GameObject projectorLight; //Стойка + свет
    public GameObject keyboard;
    public GameObject particles;
    public GameObject[] wheels; //Колеса
    public RoomController controller;


    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    #endregion

    #region Methods
    public void Light()
    {
        if(gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();

            if(selectedObject != null && selectedObject.gameObject.name.Equals("Candle"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<AudioSource>().enabled = true;

                //Крутим колеса
                foreach(GameObject wheel in wheels)
                {
                    wheel.GetComponent<Door025ProjectorWheel>().RotateWheel();
                }

                projectorLight.SetActive(true);
                LeanTween.alpha(projectorLight, 1, 1).setOnComplete(()=> 
                {
                    BlinkLight();
                    particles.SetActive(true);
                    keyboard.SetActive(true);
                    controller.tutorialAnimator.SetInteger("State", 7);
                });
            }
        }
    }

    public void BlinkLight()
    {
        // Pulses the light's alpha between 0.85 and 1, taking 0.4 s each way, and restarts from
        // its own callback with no end.
        LeanTween.alpha(projectorLight, 0.85f, 0.4f).setOnComplete(()=> 
        {
            LeanTween.alpha(projectorLight, 1, 0.4f).setOnComplete(()=> 
            {
                BlinkLight();
            });
        });
    }
    #endregion
}
