using UnityEngine;

public class Door093Valve : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject steam;
    public GameObject steamParticles;

    public GameObject clampItem;
    public GameObject clamp;

    /// <summary>
    /// Starts at 1 and only cases 1 and 2 advance it. Case 3 disables the collider instead, so no
    /// further click reaches ClickValve.
    /// </summary>
    private int step = 1;

    // Use this for initialization
    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickValve() 
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            switch (step)
            {
                case 1:
                    {
                        PickedItem valveItem = gameManager.GetInventoryController().GetActiveItem();

                        if (valveItem != null && valveItem.gameObject.name.Equals("ValveItem"))
                        {
                            AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                            gameObject.GetComponent<Renderer>().enabled = true;
                            step++;
                        }
                        break;
                    }
                case 2:
                    {
                        // The clamp must not be shown yet; with the clamp already in place, this
                        // step does nothing.
                        if (gameObject.GetComponent<Renderer>().enabled && !clamp.GetComponent<Renderer>().enabled)
                        {
                            controller.tutorialAnimator.SetInteger("State", 0);
                            AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);

                            LeanTween.rotateZ(gameObject, 180, 0.5f);
                            LeanTween.alpha(steam, 0, 0.5f).setOnComplete(delegate
                            {
                                clampItem.GetComponent<Collider>().enabled = true;
                                // The steam is deactivated only in the callback. Step 3 cannot
                                // pass until the 0.5 s fade ends, even though step already reads
                                // 3.
                                steam.SetActive(false);
                                AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);

                                controller.tutorialAnimator.SetInteger("State", 5);
                            });
                            // The particles switch off at once, not after the fade.
                            steamParticles.SetActive(false);

                            step++;
                        }
                        break;
                    }
                case 3:
                    {
                        if (!steam.activeSelf && clamp.GetComponent<Renderer>().enabled)
                        {
                            AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                            controller.tutorialAnimator.SetInteger("State", 0);
                            LeanTween.rotateZ(gameObject, 0, 0.5f).setOnComplete(delegate
                            {
                                AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);

                                OpenThisDoor();
                            });
                            // Disabled at once so a click during the 0.5 s tween cannot run step 3
                            // again.
                            GetComponent<Collider>().enabled = false;
                            
                        }
                        break;
                    }
            }
        }
    }

    public void OpenThisDoor()
    {
        // The door state is checked again when the tween ends, so an already open door is neither
        // reopened nor saved.
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            controller.OpenDoor();
            
            // Raised to 94 only when the saved value is lower; a missing key reads as 1.
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 94)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 94);
            }

            PlayerPrefs.SetInt("Room094State", 1);
            PlayerPrefs.Save();
        }
    }
}
