using UnityEngine;
using Xunit;

public class Room010To013Tests : GameTest
{
    [Fact]
    public void Room10ShakeDropTheWeightOnTheBoxAndOpenWithTheKey()
    {
        RoomController room = Scene.Room(gameManager, 10);
        GameObject r = room.gameObject;
        Door010Controller controller = r.AddComponent<Door010Controller>();
        controller.roomController = room;
        controller.actionHint = Scene.Make("ActionHint", r).AddComponent<Animator>();
        GameObject box = Scene.Make("Box", r, -1.5f, -1);
        box.AddComponent<Collider>().enabled = false;
        Door010Box boxScript = box.AddComponent<Door010Box>();
        boxScript.sprite = Scene.Sprite(box, "Box", "Box", "Smashed_box");
        PickedItem key = Item("Key", r, x: -1.5f, y: -1);
        key.gameObject.SetActive(false);
        controller.weight = boxScript.weight = Scene.Button("Weight", r, x: 1, y: 2);
        boxScript.weight.AddComponent<Door010Weight>().box = box;
        boxScript.weight.SetActive(false);
        boxScript.key = key.gameObject;
        GameObject door = Scene.Button("DoorLock", r, null, "Click", 0, 2);
        door.AddComponent<Door010Door>().controller = room;
        r.SetActive(true);
        Play(10);

        Input.acceleration = new Vector3(2, 1, 1);
        Host.Step();
        Assert.True(controller.weight.activeSelf);
        Assert.True(Host.Drag(controller.weight, new Vector3(-1.5f, -0.5f, 0)));
        Assert.True(box.GetComponent<Collider>().enabled);
        box.SendMessage("OnTriggerEnter");
        Tap(door);
        AssertShut(10);
        Use(key);
        Tap(door);
        AssertSolved(10);
        Assert.True(key == null);
    }
}
