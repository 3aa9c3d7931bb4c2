/*
 * Opens the room's door when the player uses an inventory item named Key on it. One second after
 * start, it asks the beggar's helper component to show its hint girl. Unlocking saves progress in
 * PlayerPrefs so the next room becomes reachable.
 */
using UnityEngine;

public class Door030Controller : MonoBehaviour {
    private GameManager gameManager;
    public RoomController controller;
    public Animator beggar;   

	void Start () {
        gameManager = GameManager.Instance;
        // Invoke finds ShowBeggar by its name, so renaming the method would stop the hint from
        // appearing.
        Invoke("ShowBeggar", 1f);
	}
       

    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

            if (activeItem != null && activeItem.gameObject.name.Equals("Key"))
            {
                // The used key is removed from its inventory cell before the door opens.
                gameManager.GetInventoryController().GetActiveCell().ExtractItem();
                controller.tutorialAnimator.SetInteger("State", 0);
                controller.OpenDoor();
                // The stored highest room is only ever raised. A saved 35 stays 35, and a missing
                // entry reads as 1 and becomes 31.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 31) 
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 31);
                }               
                PlayerPrefs.SetInt("Room031State", 1);
                PlayerPrefs.Save();
            }
        }
    }

    void ShowBeggar()
    {
        beggar.GetComponent<TutorialHelpGirlActivator>().ShowHelpGirl();
    }
}
