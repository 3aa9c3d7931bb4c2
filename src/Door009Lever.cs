/*
 * The lever for the room 9 wheel. Pressing shows LeverUp. Releasing shows LeverBottom, tests the
 * wheel against the puzzle, and then refreshes the tutorial state using the sprites as they are
 * after that test.
 */
using UnityEngine;

public class Door009Lever : MonoBehaviour
{
    public GameObject lever;
    public Door009Controller controller;
    public Door009Wheel wheelController;
    
    public void OnDown()
    {
        lever.GetComponent<tk2dSprite>().SetSprite("LeverUp");
    }

    public void OnRelease()
    {
        lever.GetComponent<tk2dSprite>().SetSprite("LeverBottom"); 
        controller.ControlWheel();
        wheelController.Tutorial();
    }
}
