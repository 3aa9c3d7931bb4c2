using UnityEngine;
using Xunit;

public class Rooms091To100Tests : GameTest
{
    [Fact]
    public void Room91TurnTheMouthDownForTheKey()
    {
        RoomController room = Room(91);
        GameObject r = room.gameObject;
        PickedItem key = Item("Key", r, x: 3);
        key.GetComponent<Collider>().enabled = false;
        GameObject mouth = Btn("Mouth", r);
        mouth.transform.localEulerAngles = new Vector3(0, 0, 40);
        Door091Mouth mouthScript = mouth.AddComponent<Door091Mouth>();
        mouthScript.controller = room;
        mouthScript.key = key.gameObject;
        Btn("DoorLock", r, "OpenThisDoor", 0, 3).AddComponent<Door091OpenThisDoor>().controller = room;
        Play(room);
        Host.Drag(mouth, new Vector3(0, 0.4f, 0));
        Assert.Equal(46f, mouth.transform.eulerAngles.z, 2);
        Host.Drag(mouth, new Vector3(0, -0.6f, 0));
        Host.Wait(0.6f);
        Assert.Equal(2, State(room));
        Use(key);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(91);
    }

    [Fact]
    public void Room92DarkenTheRoomFindTheCodeWithTheUVLight()
    {
        RoomController room = Room(92);
        GameObject r = room.gameObject;
        PickedItem flashLight = Item("FlashLight", r, x: 3);
        Door092Lever lever = Btn("Lever", r, "ClickLever", -3, 2).AddComponent<Door092Lever>();
        lever._light = Obj("Light", r);
        lever.black = Obj("Black", r);
        GameObject overlay = Btn("RoomOverlay", r, onDown: "OnDown", onRelease: "OnUp");
        overlay.GetComponent<Collider>().size = new Vector2(10, 10);
        Door092Light light = overlay.AddComponent<Door092Light>();
        light.lever = lever.gameObject;
        light.UVLight = Obj("UVLight", r);
        light.UVLight.AddComponent<Renderer>().enabled = false;
        GameObject symbol = Obj("Symbol", r, 1, 1);
        Scene.Sprite(symbol, "Digit", "Digit").color = new Color(1, 1, 1, 0);
        symbol.AddComponent<Door092Symbol>()._light = light.UVLight;
        Door092KeyboardEventsHandler handler = r.AddComponent<Door092KeyboardEventsHandler>();
        handler.room = overlay;
        handler.flashLight = flashLight.gameObject;
        GameObject button = Btn("KeypadButton", r, x: -3, y: -3);
        Door092KeyboardButton keypadButton = button.AddComponent<Door092KeyboardButton>();
        keypadButton.controller = room;
        keypadButton.keyboardController = handler.keyboardController = Keypad(r, "92");
        Play(room);
        Use(flashLight);
        Host.Down(overlay);
        Host.Step();
        Host.Up();
        Assert.False(light.isUsed);
        Tap(lever.gameObject);
        Host.Wait(0.5f);
        Host.Down(overlay);
        Host.Move(new Vector3(1, 1.3f, 0));
        Host.Step(2);
        Assert.True(symbol.GetComponent<tk2dSprite>().color.a > 0.4f);
        Host.Up();
        Assert.Null(gameManager.GetInventoryController().GetActiveItem());
        Tap(button);
        Host.Step();
        Enter(handler.keyboardController, "92");
        AssertSolved(92);
        Assert.True(flashLight == null);
    }
}
