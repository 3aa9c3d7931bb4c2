using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets an empty world with the game object, the menu and the inventory built as the
/// start builds them, and a save file of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly GameManager gameManager;

    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "rooms-test-" + Guid.NewGuid() + ".txt");
        gameManager = Scene.BuildGame();
    }

    public void Dispose()
    {
        File.Delete(PlayerPrefs.path);
        Host.Reset();
    }

    protected RoomController Room(int roomId)
    {
        return Scene.Room(gameManager, roomId);
    }

    protected static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
    {
        return Scene.Make(name, parent, x, y);
    }

    /// <summary>A tappable object that sends onClick (and onDown, onRelease) to itself.</summary>
    protected static GameObject Btn(string name, GameObject parent, string onClick = "", float x = 0, float y = 0, string onDown = "", string onRelease = "")
    {
        return Scene.Button(name, parent, null, onClick, x, y, onDown, onRelease);
    }

    /// <summary>Switches the wired room on, shows it and runs a frame so that its scripts start.</summary>
    protected void Play(RoomController room)
    {
        room.gameObject.SetActive(true);
        Play(room.roomId);
    }

    /// <summary>Shows the room and runs a frame so that its scripts start.</summary>
    protected void Play(int roomId)
    {
        gameManager.OpenRoom(roomId);
        Host.Step();
    }

    protected static void Tap(GameObject target)
    {
        Assert.True(Host.Tap(target), target.name + " cannot take a tap");
    }

    /// <summary>A tap on a world point, taken by the nearest collider there; false when that has no UI item.</summary>
    protected static bool TapAt(Vector3 point)
    {
        bool taken = Host.Down(point);
        Host.Step();
        Host.Up();
        return taken;
    }

    protected static int State(RoomController room)
    {
        return room.tutorialAnimator.GetInteger("State");
    }

    /// <summary>Room N's door is open and room N+1 is saved as reached.</summary>
    protected void AssertSolved(int roomId)
    {
        Assert.Equal(GameManager.DoorState.Open, gameManager.GetDoorState());
        Assert.Equal(roomId + 1, PlayerPrefs.GetInt("LastOpenedRoomID", 1));
        Assert.Equal(1, PlayerPrefs.GetInt(string.Format("Room{0:000}State", roomId + 1), 0));
    }

    protected void AssertShut(int roomId)
    {
        Assert.Equal(GameManager.DoorState.Closed, gameManager.GetDoorState());
        Assert.Equal(0, PlayerPrefs.GetInt(string.Format("Room{0:000}State", roomId + 1), 0));
    }

    /// <summary>An object that can be picked into the inventory, named as the rooms know it.</summary>
    protected static PickedItem Item(string name, GameObject parent, bool pickable = true, float x = 0, float y = 0, string onClick = "")
    {
        PickedItem item = Scene.Button(name, parent, null, onClick, x, y).AddComponent<PickedItem>();
        item.enabled = pickable;
        return item;
    }

    /// <summary>Picks the item up and selects it by tapping its cell.</summary>
    protected static void Use(PickedItem item)
    {
        Tap(item.gameObject);
        Tap(item.transform.parent.gameObject);
    }

    /// <summary>The keypad panel (hidden) with its ten digit buttons and the room's code.</summary>
    protected static KeyboardController Keypad(GameObject room, string code)
    {
        GameObject panel = Scene.Make("Keypad", room);
        KeyboardController keypad = panel.AddComponent<KeyboardController>();
        keypad.keyboard = panel;
        keypad.validValue = code;
        keypad.buttons = new tk2dUIItem[10];
        for (int i = 0; i < 10; i++)
        {
            keypad.buttons[i] = Scene.Button("Digit" + i, panel).GetComponent<tk2dUIItem>();
        }
        panel.SetActive(false);
        return keypad;
    }

    protected static void Enter(KeyboardController keypad, string digits)
    {
        foreach (char digit in digits)
        {
            Tap(keypad.buttons[digit - '0'].gameObject);
        }
    }

    /// <summary>A swipe of the finger from one world point to another, over no UI item.</summary>
    protected static void Swipe(Vector3 from, Vector3 to)
    {
        Host.Down(from);
        Host.Step();
        Host.Move(to);
        Host.Step();
        Host.Up();
        Host.Step();
    }

    /// <summary>Presses the item and keeps the finger moving over it for the frames given.</summary>
    protected static void Rub(GameObject target, int frames)
    {
        Assert.True(Host.Down(target));
        for (int i = 0; i < frames; i++)
        {
            Host.Move(target.transform.position + new Vector3(i % 2 * 0.1f, 0, 0));
            Host.Step();
        }
        Host.Up();
        Host.Step();
    }
}
