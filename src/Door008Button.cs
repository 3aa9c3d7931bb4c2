/*
 * A button that toggles every lamp in its lamps array, switches its own sprite between Button and
 * ButtonAction, and then asks the controller to re-evaluate the tutorial.
 */
using UnityEngine;

public class Door008Button : MonoBehaviour
{
    int activityButton = 0;
    public GameObject button;
    public GameObject[] lamps;
    public Door008Controller controller;
        
    public void ActivityLamp()
    {
        foreach (GameObject lamp in lamps)
        {
            lamp.SetActive(!lamp.activeSelf);
        }
        ActivityButton();
        controller.Tutorial();
    }

    public void ActivityButton()
    {
        // activityButton alternates 0, 1, 0 and so on. The first press gives 1 and shows
        // ButtonAction.
        activityButton++;
        if (activityButton > 1)
        {
            activityButton = 0;
        }
        switch (activityButton)
        {
            case 0:
                button.GetComponent<tk2dSprite>().SetSprite("Button");
                break;
            case 1:
                button.GetComponent<tk2dSprite>().SetSprite("ButtonAction");
                break;
        }
    }
}
