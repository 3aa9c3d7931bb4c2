/*
 * Opens the room 10 door when it is clicked while closed and the active inventory item is named
 * Key. The key is taken from the active cell, a tick plays, the room opens, and progress to room
 * 11 is saved.
 */
using UnityEngine;

public class Door010Door : MonoBehaviour {
    public RoomController controller;
    private GameManager gameManager;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Click()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (pickedItem != null)
            {
                // The match is on the exact GameObject name, so an instantiated copy named
                // "Key(Clone)" would not count.
                if (pickedItem.gameObject.name.Equals("Key"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
					controller.OpenDoor();
					// LastOpenedRoomID only ever rises.
					if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 11) PlayerPrefs.SetInt("LastOpenedRoomID", 11);
					PlayerPrefs.SetInt("Room011State", 1);
			        PlayerPrefs.Save();
                }
            }
        }
    }
}
