/*
 * Tests the main menu's Continue and Levels buttons and the door flow from room 8 to room 9. Both
 * buttons do nothing while the door state is Open, and Continue also ignores a saved room of 101.
 * The saved room 8 opens only when the state is Idle, and going through the open door makes room 9
 * active and hides room 8.
 */
using UnityEngine;
using Xunit;

public class MenuAndDoorTests : GameTest
{
    [Fact]
    public void ContinueResumesAtTheSavedRoomOnlyWhenIdleAndWithinMaxRoom()
    {
        Door008Controller room8 = Scene.BuildRoom8(gameManager);
        Door009Controller room9 = Scene.BuildRoom9(gameManager);
        // One frame lets the menu's scripts start before its buttons are looked up by name.
        Host.Step();
        GameObject mainMenu = GameObject.Find("MainMenu");
        PlayerPrefs.SetInt("LastOpenedRoomID", 101);
        Tap(GameObject.Find("Continue"));
        // The active room id stays 0 after each ignored tap.
        Assert.Equal(0, gameManager.GetActiveRoomId());
        PlayerPrefs.SetInt("LastOpenedRoomID", 8);
        gameManager.SetDoorState(GameManager.DoorState.Open);
        Tap(GameObject.Find("Continue"));
        Assert.Equal(0, gameManager.GetActiveRoomId());
        gameManager.SetDoorState(GameManager.DoorState.Idle);
        Tap(GameObject.Find("Continue"));
        Assert.Equal(8, gameManager.GetActiveRoomId());
        Assert.False(mainMenu.activeSelf);
        Assert.True(room8.gameObject.activeSelf);
        Assert.False(room9.gameObject.activeSelf);
    }

    [Fact]
    public void LevelsOpensTheLevelsMenuAndShowsTheMenuButton()
    {
        Host.Step();
        gameManager.SetDoorState(GameManager.DoorState.Open);
        Tap(GameObject.Find("Levels"));
        // GameObject.Find returns only active objects, so null here means the levels menu did not
        // appear.
        Assert.Null(GameObject.Find("LevelsMenu"));
        gameManager.SetDoorState(GameManager.DoorState.Idle);
        Tap(GameObject.Find("Levels"));
        Assert.NotNull(GameObject.Find("LevelsMenu"));
        Assert.True(gameManager.inventoryAnimator.GetBool("MenuButtonShow"));
    }

    [Fact]
    public void Room8IsSolvedByItsButtonsAndAWrongPressLeavesItShut()
    {
        Door008Controller room = Scene.BuildRoom8(gameManager);
        Play(8);
        // The first press sets State 1. Presses of 0, 0 and 1 leave the door shut, and a press of
        // 3 then solves the room. Afterwards every button's collider is off, so a tap no longer
        // lands.
        Tap(room.button[0]);
        Assert.Equal(1, State(room.controller));
        Tap(room.button[0]);
        Tap(room.button[1]);
        AssertShut(8);
        Tap(room.button[3]);
        AssertSolved(8);
        Assert.All(room.button, b => Assert.False(b.GetComponent<Collider>().enabled));
        Assert.False(Host.Tap(room.button[0]));
    }

    [Fact]
    public void GoingThroughTheOpenDoorMakesTheNextRoomActive()
    {
        Door008Controller room = Scene.BuildRoom8(gameManager);
        Scene.BuildRoom9(gameManager);
        Play(8);
        // A doorway tap before OpenDoor does nothing. After OpenDoor the same tap moves to room 9,
        // hides room 8 and resets the door state to Closed.
        Tap(GameObject.Find("Doorway8"));
        Assert.Equal(8, gameManager.GetActiveRoomId());
        room.controller.OpenDoor();
        Tap(GameObject.Find("Doorway8"));
        Assert.Equal(9, gameManager.GetActiveRoomId());
        Assert.False(room.gameObject.activeSelf);
        Assert.Equal(GameManager.DoorState.Closed, gameManager.GetDoorState());
    }
}
