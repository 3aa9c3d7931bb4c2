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

    [Fact]
    public void Room81TiltForTheMacheteChopTheLeaves()
    {
        RoomController room = Room(81);
        GameObject r = room.gameObject;
        PickedItem machete = Item("Machete", r, x: 3);
        machete.GetComponent<Collider>().enabled = false;
        machete.gameObject.AddComponent<Door081TillPhone>().roomController = room;
        Door081OpenThisDoor door = Btn("DoorLock", r, "OpenThisDoor", 0, 3).AddComponent<Door081OpenThisDoor>();
        door.GetComponent<Collider>().enabled = false;
        door.controller = room;
        door.machete = machete.gameObject;
        door.leaves = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            door.leaves[i] = Btn("Leaf" + i, r, "OnClick", i - 1);
            Scene.Sprite(door.leaves[i], "Leaf", "Leaf");
            door.leaves[i].AddComponent<Door081Leaves>().doorController = door;
        }
        Play(room);
        Tap(door.leaves[0]);
        Host.Wait(0.7f);
        Input.acceleration = new Vector3(1, 0, 0);
        Host.Wait(2.6f);
        Input.acceleration = Vector3.zero;
        Assert.Equal(2, State(room));
        Use(machete);
        foreach (GameObject leaf in door.leaves)
        {
            Tap(leaf);
            Host.Wait(0.7f);
            Tap(leaf);
            Host.Wait(1.2f);
            Assert.False(leaf.activeSelf);
        }
        Assert.True(machete == null);
        Assert.Equal(5, State(room));
        Tap(door.gameObject);
        AssertSolved(81);
    }

    [Fact]
    public void Room82TapThePictureThatMatchesTheCentreFiveTimes()
    {
        RoomController room = Room(82);
        GameObject r = room.gameObject;
        string[] picts = { "", "Pict1", "Pict2", "Pict3", "Pict4", "Pict5", "Pict6" };
        Door082Controller controller = r.AddComponent<Door082Controller>();
        controller.controller = room;
        GameObject centre = Obj("Centre", r, 0, 2);
        tk2dSprite centreSprite = Scene.Sprite(centre, "Pict1", picts);
        Door082Centerpic centrePic = centre.AddComponent<Door082Centerpic>();
        centrePic.doorController = controller;
        controller.items = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            controller.items[i] = Btn("Picture" + i, r, "ClickPicture", i - 1);
            Scene.Sprite(controller.items[i], "Pict1", picts);
            Door082ChangePic picture = controller.items[i].AddComponent<Door082ChangePic>();
            picture.switches = i * 2 + 1;
            picture.centerPic = centreSprite;
            picture.doorController = controller;
        }
        Random.InitState(82);
        Play(room);
        System.Func<GameObject> match = () => System.Array.Find(controller.items, item => item.GetComponent<tk2dSprite>().spriteId == centreSprite.spriteId);
        Tap(System.Array.Find(controller.items, item => item != match()));
        Assert.Contains("sndDz", AudioSource.played);
        for (int frame = 0; frame < 5000 && controller.i < 5; frame++)
        {
            if (match() != null) Tap(match());
            else Host.Step();
        }
        Host.Step();
        AssertSolved(82);
        int shown = centreSprite.spriteId;
        Host.Wait(3);
        Assert.Equal(shown, centreSprite.spriteId);
    }
}
