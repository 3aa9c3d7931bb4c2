using UnityEngine;

/// <summary>
/// Shows and hides the menu objects that the scene gives it.
/// </summary>
public class MenuController : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject levelsMenu;

    public void HideMainMenu()
    {
        mainMenu.SetActive(false);
    }

    public void ShowLevelsMenu()
    {
        mainMenu.SetActive(false);
        levelsMenu.SetActive(true);
    }
}
