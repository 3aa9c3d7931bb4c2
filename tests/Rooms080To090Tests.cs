using UnityEngine;
using Xunit;

public class Rooms080To090Tests : GameTest
{
    [Fact]
    public void Room80FindTheBallUnderTheCupsThreeTimes()
    {
        RoomController room = Room(80);
        GameObject r = room.gameObject;
        Door080Controller controller = r.AddComponent<Door080Controller>();
        controller.controller = room;
        controller.ball = Scene.Button("Ball", r, null, "Move", 0, -0.87f);
        Door080Ball game = Obj("Game", r).AddComponent<Door080Ball>();
        controller.ball.GetComponent<tk2dUIItem>().sendMessageTarget = game.gameObject;
        game.ball = controller.ball;
        game.controller = room;
        controller.pins = game.pins = new GameObject[3];
        controller.checks = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            game.pins[i] = Btn("Cup" + i, r, "UpPin", i * 0.6f - 0.6f, -0.2f);
            controller.checks[i] = Obj("Check" + i, r);
            controller.checks[i].SetActive(false);
        }
        foreach (GameObject pin in game.pins)
        {
            Door080Pin cup = pin.AddComponent<Door080Pin>();
            cup.ball = game.ball;
            cup.checkController = controller;
            cup.pin1 = game.pins[0];
            cup.pin2 = game.pins[1];
            cup.pin3 = game.pins[2];
        }
        Random.InitState(80);
        Play(room);
        for (int round = 0; round < 3; round++)
        {
            Tap(game.ball);
            Host.Wait(5);
            if (round == 1)
            {
                Tap(game.pins[0]);
                Host.Wait(0.6f);
                Assert.False(controller.checks[0].activeSelf);
                Tap(game.ball);
                Host.Wait(5);
                Tap(game.pins[1]);
                Host.Wait(0.6f);
                Tap(game.ball);
                Host.Wait(5);
            }
            Tap(game.pins[1]);
            Host.Wait(0.6f);
            Assert.True(controller.checks[round].activeSelf);
        }
        Host.Wait(0.6f);
        AssertSolved(80);
    }
}
