/*
 * Runs a strength tester that reacts only to presses made with the item named Molot while the door
 * is closed. OnDown starts timing the press, Update adds frame time while it is held, and OnUp
 * picks the outcome. A short press sends the puck to a random height and back down. A long press
 * uses up the item, sends the puck to the top and reveals the key. isBusy makes each launch wait
 * until the puck is back down.
 */
using UnityEngine;

public class Door029Dinamometr : MonoBehaviour
{
    public GameObject shaiba;
    float height;
    bool isBusy;
    GameManager gameManager;
    public RoomController controller;
    private bool isDownButton;
    public GameObject key;
    /// <summary>
    /// Starts at 1, not 0, so the long-press limit of 2.5 means 1.5 s of holding.
    /// </summary>
    private float timer = 1f;
    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Update()
    {
        if(isDownButton)
        {
            timer += Time.deltaTime;
        }
        
    }
    #endregion

    #region Methods
    public void OnDown()
    {
        if( gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();
            if(selectedObject != null && selectedObject.gameObject.name.Equals("Molot"))
            {
               isDownButton = true;
               
            }
        }
    }

    public void OnUp()
    {
        if( gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();
            if(selectedObject != null && selectedObject.gameObject.name.Equals("Molot"))
            {
               // The tick is skipped while the puck is still in flight.
               if(!isBusy)
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
                }
                isDownButton = false;
                // Example: a 1.6 s hold gives timer 2.6, a long press. Every release resets timer
                // to 1.
                if(timer >= 2.5f)
                {
                    LongClick();
                }
                else
                {
                    ClickOnDinamometr();
                }
                timer = 1f;
            }
        }
    }
    void ClickOnDinamometr()
    {
        if(!isBusy)
        {
            isBusy = true;
            // Random.Range with float bounds includes both ends, so the peak lies between local y
            // -1 and 0.8, below the top of 1 used by LongClick.
            height = Random.Range(-1f, 0.8f);
            LeanTween.moveLocalY(shaiba, height, 0.8f).setOnComplete(()=> 
            {
                // -1.35 is the rest position the puck returns to after every launch.
                LeanTween.moveLocalY(shaiba, -1.35f, 1f).setOnComplete(()=> 
                {
                    isBusy = false;
                });
            });
        }
    }

    void LongClick()
    {
        if(!isBusy)
            {
                isBusy = true;
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                LeanTween.moveLocalY(shaiba, 1f, 0.7f).setOnComplete(()=> 
                {
                    key.SetActive(true);
                    controller.tutorialAnimator.SetInteger("State", 4);
                    AudioSource.PlayClipAtPoint(gameManager.sndMetal, Camera.main.transform.position);
                    LeanTween.moveLocalY(shaiba, -1.35f, 1f).setOnComplete(()=> 
                    {
                        enabled = false;
                    });
                });
            }
    }
    #endregion
}
