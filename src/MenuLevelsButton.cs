/*
 * Opens the levels menu from the main menu, but ignores clicks unless the door is idle.
 */
using UnityEngine;
using DG.Tweening;

public class MenuLevelsButton : tk2dUIBaseItemControl {
	public MenuController menuController;
	private GameManager gameManager;
	
	void Start() {
		gameManager = GameManager.Instance;
	}
	
	/// <summary>
	/// Pairing this with the unsubscribe in OnDisable stops a disabled button from reacting and
	/// avoids double handlers.
	/// </summary>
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
		if (gameManager.GetDoorState() == GameManager.DoorState.Idle) {
			menuController.ShowLevelsMenu();
			gameManager.inventoryAnimator.SetTrigger("MenuButtonShow");
		}
	}
}
