using UnityEngine;

/// <summary>
/// On the beggar of rooms 30 and 45: brings in the help girl.
/// </summary>
public class TutorialHelpGirlActivator : MonoBehaviour
{
    public GameObject helpGirl;

    public void ShowHelpGirl()
    {
        helpGirl.SetActive(true);
    }
}
