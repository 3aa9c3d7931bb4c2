/*
 * A tk2d button whose Clicked handler is attached to uiItem.OnClick only while the component is
 * enabled. With the door closed, a click beeps and toggles the KeyboardController.
 */
using UnityEngine;

public class Door075KeyboardButton : tk2dUIBaseItemControl
{
	public KeyboardController keyboardController; //контроллер нашей клавиатуры	
    private GameManager gameManager;
    public RoomController controller;
    

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

        void OnEnable()
	{
		// A component without a uiItem subscribes to nothing and never reacts.
		if (uiItem)
		{
			uiItem.OnClick += Clicked;
		}
	}
	
	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnClick -= Clicked;
		}
	}

	public void Clicked()
	{
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
            keyboardController.ToggleKeyboard(); // при нажатии запускаем или останавливаем клавиатуру

        }
    }
}
