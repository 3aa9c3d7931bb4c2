/*
 * The trap sprite opens on press and closes on release, and a closed trap catches an object named
 * "Fly" that is inside its trigger.
 */
using UnityEngine;

public class Door051TrapController : MonoBehaviour
{
    private bool isActive = false;
    public Door051COntroller flyController; //первый контроллер

    public void OnDown()
    {
        gameObject.GetComponent<tk2dSprite>().SetSprite("OpenedTrap");
    }
    public void OnRelease()
    {
        isActive = true;
        gameObject.GetComponent<tk2dSprite>().SetSprite("ClosedTrap");
        // Closing arms the trap for only 0.5 s. After that, Timer disarms it and asks the room
        // controller to check whether both flies are gone.
        Invoke("Timer", 0.5f);
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "Fly" && isActive)
        {
            isActive = false;
            other.gameObject.SetActive(false);
            gameObject.GetComponent<Collider>().enabled = false;
            enabled = false;
        }
    }

    private void Timer()
    {
        isActive = false;
        flyController.ControlFly();
    }
}
