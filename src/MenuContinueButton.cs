/*
 * Resumes the saved game from the main menu, and listens for clicks only while the component is
 * enabled.
 */
using UnityEngine;
using DG.Tweening;

public class MenuContinueButton : tk2dUIBaseItemControl {
	public MenuController menuController;
	private GameManager gameManager;
	
	void Start() {
		gameManager = GameManager.Instance;
	}
	
	void OnEnable() {
		if (uiItem) {
			uiItem.OnClick += Click;
		}
	}	
	
	void OnDisable() {
		if (uiItem) {
			uiItem.OnClick -= Click;
		}
	}
	
	void Click() {
		// A missing saved room counts as room 1, and a room above MAX_ROOM blocks continuing.
		if (gameManager.GetDoorState() == GameManager.DoorState.Idle && 
			PlayerPrefs.GetInt("LastOpenedRoomID", 1) <= gameManager.MAX_ROOM) {	
			menuController.HideMainMenu();
			gameManager.ContinueGame();
		}
	}
}
