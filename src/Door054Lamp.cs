/*
 * Runs the lamp step while the door is closed. Using the item named "LampItem" here shows the lamp
 * and consumes the item, and a later tap on the shown lamp arms a rub gesture. Update then counts
 * time while touches move. After one second it fades in this object, the hand and the key, and
 * then disables itself.
 */
using UnityEngine;

public class Door054Lamp : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;

    public GameObject key;
    public GameObject hand;
    public GameObject lamp;

    public bool isBegan = false;
    /// <summary>
    /// Seconds of touch movement gathered so far. It is not reset when a touch ends, so several
    /// short strokes add up.
    /// </summary>
    public float timer;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ShowGin()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null && activeItem.gameObject.name.Equals("LampItem"))
            {
                lamp.GetComponent<Renderer>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 5);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
            }
            else
            {
                // Without the lamp item, a tap starts the rub only if the lamp is already visible.
                if(lamp.GetComponent<Renderer>().enabled)
                    isBegan = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isBegan)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    // Frame time is added once per moving touch, so two moving fingers fill the
                    // timer twice as fast.
                    timer += 1f * Time.deltaTime;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    isBegan = false;
                }
            }

            // For example, at 60 frames per second, about 60 frames with one moving touch reach 1.
            if (timer >= 1f)
            {
                isBegan = false;
                AudioSource.PlayClipAtPoint(gameManager.sndSnake, Camera.main.transform.position);
                controller.tutorialAnimator.SetInteger("State", 0);
                LeanTween.alpha(gameObject, 1, 1).setOnComplete(() =>
                {
                    // The collider is enabled only when the fade finishes, so this object cannot
                    // be tapped while it is still fading in.
                    gameObject.GetComponent<Collider>().enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 6);
                });
                LeanTween.alpha(hand, 1, 1);
                LeanTween.alpha(key, 1, 1);
                enabled = false;
            }
        }
    }
}
