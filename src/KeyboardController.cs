using System;
using UnityEngine;

/// <summary>
/// The code keypad shared by the keypad rooms. Digit button i enters i. A wrong entry buzzes and
/// reads "ERROR" until the next digit starts afresh; the valid code raises OnValidValueEntered.
/// </summary>
public class KeyboardController : MonoBehaviour
{
    public event Action OnValidValueEntered;
    public string validValue;
    public string currentValue = string.Empty;
    /// <summary>The keypad panel that ToggleKeyboard shows and hides.</summary>
    public GameObject keyboard;
    public tk2dUIItem[] buttons = new tk2dUIItem[0];
    private GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        for (int i = 0; i < buttons.Length; i++)
        {
            string digit = i.ToString();
            buttons[i].OnClick += () => PutValue(digit);
        }
    }

    public void ToggleKeyboard()
    {
        keyboard.SetActive(!keyboard.activeSelf);
        currentValue = string.Empty;
    }

    public void PutValue(string value)
    {
        if (currentValue == "ERROR")
        {
            currentValue = string.Empty;
        }
        currentValue += value;
        if (currentValue.Length > validValue.Length || !validValue.StartsWith(currentValue))
        {
            currentValue = "ERROR";
            AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
        }
        else if (validValue.Equals(currentValue))
        {
            currentValue = string.Empty;
            if (OnValidValueEntered != null)
            {
                OnValidValueEntered();
            }
        }
    }
}
