/*
 * Drives the keypad built by GameTest.Keypad. A generic test covers digits, the error value and
 * the valid-code event, and a room 12 test covers the wrong and right codes. Each digit is a tap
 * on buttons[digit - '0'], so "1970" taps buttons 1, 9, 7 and 0 in turn.
 */
using UnityEngine;
using Xunit;

public class KeypadTests : GameTest
{
    [Fact]
    public void TheKeypadTakesDigitsRaisesTheValidCodeOnceAndShowsErrorOnAWrongOne()
    {
        RoomController room = Scene.Room(gameManager, 1);
        KeyboardController keypad = Keypad(room.gameObject, "42");
        int entered = 0;
        // Counting the event shows it fires once, after the final 2 of 42, and not during the
        // failed attempt.
        keypad.OnValidValueEntered += () => entered++;
        room.gameObject.SetActive(true);
        Play(1);
        keypad.ToggleKeyboard();
        Assert.True(keypad.keyboard.activeSelf);
        Host.Step();
        Enter(keypad, "4");
        Assert.Equal("4", keypad.currentValue);
        // 1 does not follow the prefix 4 of 42, so the value becomes ERROR and sndDz plays. The
        // next 4 then reads as 4 again, so entry starts afresh.
        Enter(keypad, "1");
        Assert.Equal("ERROR", keypad.currentValue);
        Assert.Contains("sndDz", AudioSource.played);
        Enter(keypad, "4");
        Assert.Equal("4", keypad.currentValue);
        Enter(keypad, "2");
        Assert.Equal(1, entered);
        keypad.ToggleKeyboard();
        Assert.False(keypad.keyboard.activeSelf);
    }

    [Fact]
    public void Room12OpensWithTheKeypadCode()
    {
        RoomController room = Scene.Room(gameManager, 12);
        Door012Controller controller = room.gameObject.AddComponent<Door012Controller>();
        controller.keyboardController = Keypad(room.gameObject, "1970");
        controller.keyboard = Scene.Button("KeypadButton", room.gameObject, null, "Clicked");
        controller.keyboard.AddComponent<Door012KeyboardButton>().keyboardController = controller.keyboardController;
        room.gameObject.SetActive(true);
        Play(12);
        Tap(controller.keyboard);
        Host.Step();
        // 1971 shares three digits with 1970, so only the last digit decides. After the valid code
        // the panel closes and the keypad button no longer takes taps.
        Enter(controller.keyboardController, "1971");
        AssertShut(12);
        Enter(controller.keyboardController, "1970");
        AssertSolved(12);
        Assert.False(controller.keyboardController.keyboard.activeSelf);
        Assert.False(Host.Tap(controller.keyboard));
    }
}
