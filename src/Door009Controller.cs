/*
 * Checks the room 9 wheel puzzle when the lever is released. ControlWheel changes four target
 * sprites in a fixed order: panda, coconut, rabbit, then cake. Each changes only when the earlier
 * ones have already changed and the wheel's z angle is inside that target's window (40–50, 80–100,
 * 125–145, then 350 through 10). Changing the cake calls OpenDoor, which slides the game object
 * down and then opens the room and saves progress.
 */
using UnityEngine;

public class Door009Controller : MonoBehaviour
{
    public GameObject rabbit;
    public GameObject panda;
    public GameObject cocount;
    public GameObject cake;
    public GameObject wheel;
    public GameObject lever;
    public GameObject game;
    public RoomController controller;


    public void ControlWheel()
    {
        // Ids 6, 8, 12 and 15 mark each target before its step. The later checks need the id to
        // have moved off that value. The windows do not overlap, so one call changes at most one
        // sprite.
        if (panda.GetComponent<tk2dSprite>().spriteId == 6)
        {
            if (wheel.transform.eulerAngles.z > 40f)
            {
                if (wheel.transform.eulerAngles.z < 50f)
                {
                    panda.GetComponent<tk2dSprite>().SetSprite("Panda");
                }
            }

        }
        if (panda.GetComponent<tk2dSprite>().spriteId != 6 && cocount.GetComponent<tk2dSprite>().spriteId == 8)
        {
            if (wheel.transform.eulerAngles.z > 80f)
            {
                if (wheel.transform.eulerAngles.z < 100f)
                {
                    cocount.GetComponent<tk2dSprite>().SetSprite("Coconut");
                }
            }
        }
        if (panda.GetComponent<tk2dSprite>().spriteId != 6 && cocount.GetComponent<tk2dSprite>().spriteId != 8 && rabbit.GetComponent<tk2dSprite>().spriteId == 12)
        {
            if (wheel.transform.eulerAngles.z > 125f)
            {
                if (wheel.transform.eulerAngles.z < 145f)
                {
                    rabbit.GetComponent<tk2dSprite>().SetSprite("Rabbit");
                }
            }
        }
        if (panda.GetComponent<tk2dSprite>().spriteId != 6 && cocount.GetComponent<tk2dSprite>().spriteId != 8 && rabbit.GetComponent<tk2dSprite>().spriteId != 12 && cake.GetComponent<tk2dSprite>().spriteId == 15)
        {
            // eulerAngles.z is reported in the range 0–360, so this window wraps around zero: 350
            // and above, or below 10.
            if ((wheel.transform.eulerAngles.z >= 350f || wheel.transform.eulerAngles.z < 10f))
            {
                cake.GetComponent<tk2dSprite>().SetSprite("Cake");
                OpenDoor();
            }
        }
    }

    public void OpenDoor()
    {
        
            // The room opens only after the 0.5 s slide finishes. The lever collider is turned off
            // at once, so the lever cannot be pulled again during the tween.
            LeanTween.moveLocalY(game, -4f, 0.5f).setOnComplete( () => {
                controller.OpenDoor();
                // LastOpenedRoomID is raised to 10 but never lowered.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 10) PlayerPrefs.SetInt("LastOpenedRoomID", 10);
                PlayerPrefs.SetInt("Room010State", 1);
                PlayerPrefs.Save();
            });
            lever.GetComponent<Collider>().enabled = false;

    }
}
