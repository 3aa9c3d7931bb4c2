/*
 * Turns this circle by touch after it is pressed. When the circle completes a full turn, it shows
 * the dot and the light circle. One second later, HideCircle is run by name through Invoke; it
 * fades those parts out and makes the lamp item collectable.
 */
using UnityEngine;

public class Door054RotateCircle : MonoBehaviour
{
    public float rotation;
    public bool isBegan = false;
    private GameManager gameManager;
    public RoomController controller;

    public GameObject lightCircle;
    public GameObject dot;
    public GameObject circle;
    public GameObject lampItem;
    public GameObject bottomCircle;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

        // Starts from the current z angle, so a circle already placed at an angle needs less
        // turning to reach 360.
        rotation = gameObject.transform.localEulerAngles.z;
    }

    public void OnDownButton()
    {
        isBegan = true;
        AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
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
                    // Each moving touch adds 5 degrees per frame, however far it moved; starting
                    // from 0, 72 such frames reach 360.
                    rotation += 5f;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    isBegan = false;
                }
            }

            gameObject.transform.localEulerAngles = new Vector3(0, 0, rotation);

            // On completion the collider is disabled so the circle cannot be grabbed again, and
            // the component is disabled so Update stops.
            if (rotation >= 360)
            {
                isBegan = false;
                rotation = 0;
                gameObject.GetComponent<Collider>().enabled = false;
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                controller.tutorialAnimator.SetInteger("State", 0);
                dot.SetActive(true);
                lightCircle.SetActive(true);
                Invoke("HideCircle", 1f);
                enabled = false;

            }
        }
    }

    void HideCircle()
    {
        LeanTween.alpha(dot, 0, 1);
        LeanTween.alpha(bottomCircle, 0, 1);

        LeanTween.alpha(gameObject, 0, 1).setOnComplete(() =>
        {
            // The circle object is deactivated only after this object has finished fading.
            circle.SetActive(false);
            lampItem.GetComponent<Collider>().enabled = true;
            controller.tutorialAnimator.SetInteger("State", 2);
        });
        LeanTween.alpha(lightCircle, 0, 1);
    }

}
