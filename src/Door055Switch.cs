/*
 * Steps the light switch through states on each tap, tracked by lightsSwitch. In state 1 with the
 * lamp active, it turns the lamp off, rotates the switch to 0 degrees and disables the switch's
 * own collider. In state 2 it either turns the lamp back on and returns to state 1, or, if the
 * lamp is inactive and the UV lamp's renderer is enabled, it swaps the room and door to their UV
 * sprites and hides the switch, the UV lamp and the box.
 */
using UnityEngine;

public class Door055Switch : MonoBehaviour
{
    public GameObject lamp;
    public GameObject _light;

    public GameObject uVLamp;

    public GameObject door;
    public GameObject room;
    public GameObject box;
    public GameObject button;

    private GameManager gameManager;
    public RoomController controller;

    /// <summary>
    /// Only the values 1 and 2 are handled; any other value just plays the click.
    /// </summary>
    public int lightsSwitch = 1;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void SwitchLight()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
        switch (lightsSwitch)
        {
            case 1:
                if (lamp.activeSelf)
                {
                    controller.tutorialAnimator.SetInteger("State", 3);
                    // The switch's collider stays off after the lamp is turned off, so state 2 can
                    // run only after something else enables the collider again.
                    gameObject.GetComponent<Collider>().enabled = false;
                    LeanTween.rotateZ(gameObject, 0f, 0.2f);
                    lamp.GetComponent<tk2dSprite>().SetSprite("HotLampOff");
                    _light.SetActive(false);
                    lightsSwitch++;
                }
                break;
            case 2:
                if (lamp.activeSelf)
                {
                    LeanTween.rotateZ(gameObject, -90f, 0.2f);
                    controller.tutorialAnimator.SetInteger("State", 2);
                    lamp.GetComponent<tk2dSprite>().SetSprite("LampON");
                    _light.SetActive(true);
                    lightsSwitch = 1;
                }
                else if (uVLamp.GetComponent<Renderer>().enabled)
                {
                    controller.tutorialAnimator.SetInteger("State", 7);
                    button.GetComponent<Collider>().enabled = true;
                    uVLamp.SetActive(false);
                    gameObject.SetActive(false);
                    room.GetComponent<tk2dSprite>().SetSprite("UVBaground");
                    door.GetComponent<tk2dSprite>().SetSprite("UVDoor");
                    box.SetActive(false);
                }
                break;
        }

    }
}
