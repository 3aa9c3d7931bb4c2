/*
 * Plays through rooms 7, 9 to 11, 13 and 25 to 31. Each test builds the room with Scene and
 * GameTest helpers, wires the fields of the room's scripts to test objects, then acts with taps,
 * drags, strokes, tilts set on Input.acceleration and waits of game time. The room animator's
 * State is checked at the steps along the way. All but room 7 end with AssertSolved, and an
 * AssertShut before the last step shows the door holds until the right item is selected.
 */
using UnityEngine;
using Xunit;

public class Rooms007To031Tests : GameTest
{
    [Fact]
    public void Room7SwipeTheGiftToTheLeftEnd()
    {
        RoomController room = Room(7);
        GameObject gift = Btn("Gift", room.gameObject, x: 1.5f, y: -2.35f);
        Door007SwipeGift swipe = gift.AddComponent<Door007SwipeGift>();
        swipe.controller = room;
        swipe.actionHint = Obj("ActionHint", room.gameObject).AddComponent<Animator>();
        Play(room);
        Assert.Equal(1, swipe.actionHint.GetInteger("ActionHint"));
        // The gift starts at local x 1.5. A drag toward world x 3 stops at 1.74. A drag back
        // toward 0.3 plus 0.6 s leaves it near -0.01, which sets State 2, clears the hint and
        // plays sndClick.
        Host.Drag(gift, new Vector3(3, 0, 0));
        Assert.Equal(1.74f, gift.transform.localPosition.x);
        Host.Drag(gift, new Vector3(0.3f, 0, 0));
        Host.Wait(0.6f);
        Assert.Equal(-0.01f, gift.transform.localPosition.x, 3);
        Assert.Equal(2, State(room));
        Assert.Equal(0, swipe.actionHint.GetInteger("ActionHint"));
        Assert.Contains("sndClick", AudioSource.played);
    }

    [Fact]
    public void Room9TurnTheWheelToEachAnimalAndPullTheLever()
    {
        Door009Controller room = Scene.BuildRoom9(gameManager);
        Play(9);
        GameObject left = GameObject.Find("Left"), right = GameObject.Find("Right");
        // One tap on Right with 0.5 s to turn sets State 2, and the first lever pull turns the
        // panda sprite to id 6.
        Tap(right);
        Host.Wait(0.5f);
        Assert.Equal(2, State(room.controller));
        Tap(room.lever);
        Assert.Equal(6, room.panda.GetComponent<tk2dSprite>().spriteId);
        // Each string is the turns made before one lever pull, L for the Left button and R for
        // Right, each given 0.5 s. After the four pulls and 0.6 s, the cake sprite is id 10, State
        // is 0 and the room is solved.
        foreach (string turns in new[] { "L", "RL", "RL", "RLLL" })
        {
            foreach (char turn in turns)
            {
                Tap(turn == 'L' ? left : right);
                Host.Wait(0.5f);
            }
            Tap(room.lever);
        }
        Host.Wait(0.6f);
        Assert.Equal(10, room.cake.GetComponent<tk2dSprite>().spriteId);
        Assert.Equal(0, State(room.controller));
        AssertSolved(9);
    }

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

        // Acceleration (2, 1, 1) is the shake of the test name, and one frame later the weight is
        // shown.
        Input.acceleration = new Vector3(2, 1, 1);
        Host.Step();
        Assert.True(controller.weight.activeSelf);
        // Dropping the weight on the box at (-1.5, -1) enables the box collider. The trigger is
        // then raised with SendMessage rather than by a collision.
        Assert.True(Host.Drag(controller.weight, new Vector3(-1.5f, -0.5f, 0)));
        Assert.True(box.GetComponent<Collider>().enabled);
        box.SendMessage("OnTriggerEnter");
        // Without the key selected the lock stays shut. With the key selected it opens, and the
        // key is used up.
        Tap(door);
        AssertShut(10);
        Use(key);
        Tap(door);
        AssertSolved(10);
        Assert.True(key == null);
    }

    [Fact]
    public void Room11DrawThroughTheSpotsOfEachTaskInOrder()
    {
        RoomController room = Room(11);
        GameObject r = room.gameObject;
        Door011Controller controller = r.AddComponent<Door011Controller>();
        controller.controller = room;
        controller.tasks = new GameObject[4];
        Animator hint = Obj("ActionHint", r).AddComponent<Animator>();
        for (int t = 0; t < 4; t++)
        {
            GameObject task = Obj("Task" + t, r);
            Door011Task script = task.AddComponent<Door011Task>();
            script.controller = controller;
            script.actionHint = hint;
            script.render = Obj("Done", task).AddComponent<MeshRenderer>();
            script.body = new GameObject[2];
            for (int s = 0; s < 2; s++)
            {
                // Spot s sits at x = s * 2 - 1, so spot 0 is at -1 and spot 1 at 1, on row y = t.
                // Every task starts hidden.
                script.body[s] = Obj("Spot" + s, task, s * 2 - 1, t);
                script.body[s].AddComponent<Collider>();
                script.body[s].AddComponent<Renderer>();
                script.body[s].AddComponent<Door011Spot>().sequence_number = s;
            }
            task.SetActive(false);
            controller.tasks[t] = task;
        }
        r.AddComponent<Door011ActionHint>().roomController = room;
        Play(room);
        for (int t = 0; t < 4; t++)
        {
            // A stroke that starts and ends on spot 1 leaves the task undone. A stroke from spot 0
            // to spot 1 completes it, so the spots must be passed in sequence-number order.
            Host.Down(new Vector3(1, t, 0));
            Host.Step();
            Host.Move(new Vector3(1, t, 0));
            Host.Step();
            Host.Up();
            Host.Step();
            Assert.False(controller.tasks[t].GetComponent<Door011Task>().isDone);
            Host.Down(new Vector3(-1, t, 0));
            Host.Move(new Vector3(-1, t, 0));
            Host.Step();
            Host.Move(new Vector3(1, t, 0));
            Host.Step();
            Host.Up();
            Host.Step();
            Assert.True(controller.tasks[t].GetComponent<Door011Task>().isDone);
        }
        AssertSolved(11);
    }

    [Fact]
    public void Room13EnterTheCodeAndTheDoorFadesOpen()
    {
        RoomController room = Room(13);
        GameObject r = room.gameObject;
        Door013Controller controller = r.AddComponent<Door013Controller>();
        controller.keyboardController = Keypad(r, "5");
        controller.door = Obj("DoorPicture", r);
        Scene.Sprite(controller.door, "Door", "Door");
        // The switch region sits at x 50, and its tk2dUIItem sends GoThroughDoor to the room
        // object.
        controller.swichLevelRegion = Btn("SwitchLevel", r, "GoThroughDoor", 50);
        controller.swichLevelRegion.GetComponent<tk2dUIItem>().sendMessageTarget = r;
        controller.keyboard = Btn("KeypadButton", r, "Clicked");
        Door013KeyboardButton button = controller.keyboard.AddComponent<Door013KeyboardButton>();
        button.keyboardController = controller.keyboardController;
        button.controller = room;
        Play(room);
        Tap(controller.keyboard);
        Host.Step();
        Enter(controller.keyboardController, "4");
        AssertShut(13);
        Enter(controller.keyboardController, "5");
        // Right after the valid code, room 14 is already saved as reached while the door is still
        // Closed. After 2.6 s the room counts as solved, and the switch region leads into room 14.
        Assert.Equal(14, PlayerPrefs.GetInt("LastOpenedRoomID", 1));
        Assert.Equal(GameManager.DoorState.Closed, gameManager.GetDoorState());
        Host.Wait(2.6f);
        AssertSolved(13);
        Tap(controller.swichLevelRegion);
        Assert.Equal(14, gameManager.GetActiveRoomId());
    }

    [Fact]
    public void Room25ScreenCandleProjectorAndKeypad()
    {
        RoomController room = Room(25);
        GameObject r = room.gameObject;
        PickedItem roll = Item("Roll", r);
        PickedItem matches = Item("Matches", r);
        matches.GetComponent<Collider>().enabled = false;
        Door025Screen screen = Btn("ScreenSpot", r, "ShowScreen").AddComponent<Door025Screen>();
        screen.screen = Obj("Screen", r);
        screen.screen.AddComponent<Renderer>().enabled = false;
        screen.matches = matches.gameObject;
        screen.controller = room;
        PickedItem candle = Item("Candle", r, false, onClick: "MakeFire");
        candle.gameObject.AddComponent<Door025Candle>().flame = Obj("Flame", candle.gameObject);
        GameObject projector = Btn("Projector", r, "Light");
        projector.AddComponent<AudioSource>().enabled = false;
        Door025Projector light = projector.AddComponent<Door025Projector>();
        light.projectorLight = Obj("Light", projector);
        Scene.Sprite(light.projectorLight, "Light", "Light").color = new Color(1, 1, 1, 0);
        light.particles = Obj("Particles", projector);
        light.wheels = new[] { Obj("Wheel", projector) };
        light.wheels[0].AddComponent<Door025ProjectorWheel>();
        light.controller = room;
        light.keyboard = Btn("KeypadButton", r);
        Door025KeyboardButton keypadButton = light.keyboard.AddComponent<Door025KeyboardButton>();
        keypadButton.controller = room;
        Door025KeyboardEventsHandler handler = r.AddComponent<Door025KeyboardEventsHandler>();
        handler.keyboardController = keypadButton.keyboardController = Keypad(r, "123");
        handler.projector = projector;
        foreach (GameObject hidden in new[] { light.projectorLight, light.particles, light.keyboard }) hidden.SetActive(false);
        Play(room);
        // Before the puzzle is set up, tapping the projector and waiting 1.1 s does not show the
        // keypad button.
        Tap(projector);
        Host.Wait(1.1f);
        Assert.False(light.keyboard.activeSelf);
        // Roll used on the screen sets State 4. Matches used on the candle make it pickable.
        // Candle used on the projector gives State 7 after 1.1 s, and the keypad button can then
        // be tapped.
        Use(roll);
        Tap(screen.gameObject);
        Assert.Equal(4, State(room));
        Use(matches);
        Tap(candle.gameObject);
        Assert.True(candle.enabled);
        Use(candle);
        Tap(projector);
        Host.Wait(1.1f);
        Assert.Equal(7, State(room));
        Tap(light.keyboard);
        Host.Step();
        // Code 123 solves the room and hides the projector.
        Enter(handler.keyboardController, "123");
        AssertSolved(25);
        Assert.False(projector.activeSelf);
    }

    [Fact]
    public void Room26ShakeTheBootFeedItToTheCrowTiltForTheKey()
    {
        RoomController room = Room(26);
        GameObject r = room.gameObject;
        PickedItem boot = Item("Boot", r, false);
        boot.gameObject.AddComponent<Door026Boot>().controller = room;
        PickedItem key = Item("Key", r, x: 3);
        key.GetComponent<Collider>().enabled = false;
        key.gameObject.AddComponent<Door026Key>();
        key.gameObject.SetActive(false);
        PickedItem stone = Item("Stone", r, x: -3);
        GameObject crowObject = Btn("Crow", r, "Click", 2, 2);
        Scene.Sprite(crowObject, "Crow", "Crow", "Crow_fly");
        Door026Crow crow = crowObject.AddComponent<Door026Crow>();
        crow.controller = room;
        crow.boot = boot.gameObject;
        crow.key = key.gameObject;
        GameObject door = Btn("DoorLock", r, "Open");
        door.GetComponent<tk2dUIItem>().sendMessageTarget = crowObject;
        // A z of -1 is the resting tilt. One frame at -2.5 followed by 0.9 s at rest sets State 2.
        Input.acceleration = new Vector3(0, 0, -1);
        Play(room);
        Tap(crowObject);
        Assert.Contains("sndCrow", AudioSource.played);
        Input.acceleration = new Vector3(0, 0, -2.5f);
        Host.Step();
        Input.acceleration = new Vector3(0, 0, -1);
        Host.Wait(0.9f);
        Assert.Equal(2, State(room));
        // The first stone tap picks it. The boot is then picked, selected and given to the crow,
        // and a second stone tap selects the stone. After 1.4 s the boot is gone and State is 5.
        Tap(stone.gameObject);
        Use(boot);
        Tap(crowObject);
        Tap(stone.gameObject);
        Host.Wait(1.4f);
        Assert.True(boot == null);
        Assert.Equal(stone, gameManager.GetInventoryController().GetActiveItem());
        Assert.Equal(5, State(room));
        // Tilting to (0, -1, 0) for 2.6 s sets State 6 and brings the key to local x 0.
        Input.acceleration = new Vector3(0, -1, 0);
        Host.Wait(2.6f);
        Assert.Equal(6, State(room));
        Assert.Equal(0f, key.transform.localPosition.x, 3);
        // The first key tap only picks it, so the lock stays shut. The second tap selects it and
        // the lock opens.
        Tap(key.gameObject);
        Tap(door);
        AssertShut(26);
        Tap(key.gameObject);
        Tap(door);
        AssertSolved(26);
    }

    [Fact]
    public void Room27StopTheBallMoveTheChairAndGiveTheBearToTheGhost()
    {
        RoomController room = Room(27);
        GameObject r = room.gameObject;
        GameObject ghost = Btn("Ghost", r, "TakeBear");
        Scene.Sprite(ghost, "Ghost", "Ghost").color = new Color(1, 1, 1, 0);
        Door027Gost gost = ghost.AddComponent<Door027Gost>();
        gost.controller = room;
        PickedItem head = Item("BearHead", r);
        head.GetComponent<Collider>().enabled = false;
        gost.bearHead = head.gameObject;
        GameObject body = Btn("BearBody", r, "Bear", -2);
        body.GetComponent<Collider>().enabled = false;
        body.AddComponent<Renderer>();
        PickedItem bear = Item("Bear", r);
        bear.gameObject.SetActive(false);
        body.AddComponent<Door027Bear>().bear = bear.gameObject;
        gost.chair = Btn("Chair", r, x: -0.5f, y: -1.9f);
        gost.chair.GetComponent<Collider>().enabled = false;
        Door027Chair chair = gost.chair.AddComponent<Door027Chair>();
        chair.controller = room;
        chair.bearBody = body;
        ghost.SetActive(false);
        Door027Ball ball = Btn("Ball", r, "StopMove", 2).AddComponent<Door027Ball>();
        ball.ball = ball.gameObject.AddComponent<Animator>();
        ball.gost = ghost;
        ball.controller = room;
        Play(room);
        Tap(ball.gameObject);
        // Stopping the ball sets State 2 after 0.6 s. With BearHead selected, dragging the chair
        // to x -0.9 leaves its script enabled, and a further drag to -1.5 plus 1.1 s sets State 3.
        Host.Wait(0.6f);
        Assert.Equal(2, State(room));
        Use(head);
        Host.Drag(gost.chair, new Vector3(-0.9f, -1.9f, 0));
        Assert.True(chair.enabled);
        Host.Drag(gost.chair, new Vector3(-1.5f, -1.9f, 0));
        Host.Wait(1.1f);
        Assert.Equal(3, State(room));
        // The bear body is tapped before the bear is used. A ghost tap without the bear selected
        // leaves the door shut, and with it the room is solved after 1.1 s.
        Tap(body);
        Tap(ghost);
        AssertShut(27);
        Use(bear);
        Tap(ghost);
        Host.Wait(1.1f);
        AssertSolved(27);
    }

    [Fact]
    public void Room28PutTheBookOnTheShelfSlideItDownAndOpenWithTheKey()
    {
        RoomController room = Room(28);
        GameObject r = room.gameObject;
        PickedItem book = Item("Book", r, x: 2);
        PickedItem key = Item("Key", r, x: 3);
        GameObject slot = Btn("Slot", r, "ClickOnBook", -1.75f, -0.05f);
        slot.AddComponent<Renderer>().enabled = false;
        slot.AddComponent<Door028Book>().controller = room;
        Door028SlideBook slide = slot.AddComponent<Door028SlideBook>();
        slide.controller = room;
        slide.box = Obj("Box", r);
        slide.box.SetActive(false);
        slide.enabled = false;
        GameObject door = Btn("DoorLock", r, "OpenThisDoor");
        door.AddComponent<Door028Controller>().controller = room;
        Play(room);
        // With the key selected instead of the book, a slot tap leaves the slide script off.
        // Tapping the key deselects it, the book is used on the slot, and a downward drag shows
        // the box and sets State 4.
        Use(key);
        Tap(slot);
        Assert.False(slide.enabled);
        Tap(key.gameObject);
        Use(book);
        Tap(slot);
        Host.Drag(slot, new Vector3(-1.75f, -1, 0));
        Assert.True(slide.box.activeSelf);
        Assert.Equal(4, State(room));
        // The key was picked earlier, so this tap selects it.
        Tap(key.gameObject);
        Tap(door);
        AssertSolved(28);
    }

    [Fact]
    public void Room29HoldTheHammerOnTheDynamometerForTheKey()
    {
        RoomController room = Room(29);
        GameObject r = room.gameObject;
        PickedItem molot = Item("Molot", r, x: 2);
        GameObject meter = Btn("Dynamometer", r, onDown: "OnDown", onRelease: "OnUp");
        Door029Dinamometr dinamometr = meter.AddComponent<Door029Dinamometr>();
        dinamometr.controller = room;
        dinamometr.shaiba = Obj("Shaiba", r, 0, -1.35f);
        PickedItem key = Item("Key", r, x: 3);
        key.gameObject.SetActive(false);
        dinamometr.key = key.gameObject;
        GameObject door = Btn("DoorLock", r, "OpenThisDoor");
        Scene.Sprite(door, "Door", "Door");
        door.AddComponent<Door029Controller>().controller = room;
        Play(room);
        // A 2 s hold without Molot gives no key. With Molot selected, a meter tap, a 1.6 s hold, a
        // second tap and waits still give none. Only the later 1.6 s hold shows the key within 0.8
        // s and sets State 4.
        Host.Down(meter);
        Host.Wait(2);
        Host.Up();
        Host.Wait(1);
        Assert.False(key.gameObject.activeSelf);
        Use(molot);
        Tap(meter);
        Host.Down(meter);
        Host.Wait(1.6f);
        Host.Up();
        Host.Wait(2);
        Tap(meter);
        Host.Wait(1);
        Assert.False(key.gameObject.activeSelf);
        Host.Wait(1);
        Host.Down(meter);
        Host.Wait(1.6f);
        Host.Up();
        Host.Wait(0.8f);
        Assert.True(key.gameObject.activeSelf);
        Assert.Equal(4, State(room));
        Use(key);
        Tap(door);
        Host.Wait(0.6f);
        AssertSolved(29);
    }

    [Fact]
    public void Room30PushTheFoodForTheRatTurnItIntoTheKey()
    {
        RoomController room = Room(30);
        GameObject r = room.gameObject;
        Door030Controller controller = Btn("DoorLock", r, "OpenThisDoor").AddComponent<Door030Controller>();
        controller.controller = room;
        controller.beggar = Obj("Beggar", r).AddComponent<Animator>();
        TutorialHelpGirlActivator helpGirl = controller.beggar.gameObject.AddComponent<TutorialHelpGirlActivator>();
        helpGirl.helpGirl = Obj("HelpGirl", r);
        helpGirl.helpGirl.SetActive(false);
        PickedItem rat = Item("Rat", r, false, 1);
        Scene.Sprite(rat.gameObject, "Hole", "Hole", "Rat");
        Door030Food food = Btn("Food", r, x: -1, y: -1.5f).AddComponent<Door030Food>();
        food.controller = room;
        food.rat = rat.gameObject;
        PickedItem key = Item("Key", r, false, 2, onClick: "ShowKey");
        Scene.Sprite(key.gameObject, "Nail", "Nail", "Key");
        key.gameObject.AddComponent<Door030Key>().controller = room;
        Play(room);
        // After 1.1 s in the room the help girl is shown. Dragging the food half a unit right and
        // waiting 1.2 s sets State 2.
        Host.Wait(1.1f);
        Assert.True(helpGirl.helpGirl.activeSelf);
        Host.Drag(food.gameObject, new Vector3(-0.5f, -1.5f, 0));
        Host.Wait(1.2f);
        Assert.Equal(2, State(room));
        Use(rat);
        // Using the rat on the lock leaves it shut. Tapping the key object and waiting 0.9 s sets
        // State 5, and the selected key then solves the room.
        Tap(controller.gameObject);
        AssertShut(30);
        Tap(key.gameObject);
        Host.Wait(0.9f);
        Assert.Equal(5, State(room));
        Use(key);
        Tap(controller.gameObject);
        AssertSolved(30);
    }

    [Fact]
    public void Room31PushTheRockShakeOutTheShovelDigTheBox()
    {
        RoomController room = Room(31);
        GameObject r = room.gameObject;
        PickedItem showel = Item("Showel", r, false, 2);
        Door031Showel shake = showel.gameObject.AddComponent<Door031Showel>();
        shake.controller = room;
        shake.enabled = false;
        Door031Rock rock = Btn("Rock", r, x: -1.5f, y: -2).AddComponent<Door031Rock>();
        rock.controller = room;
        rock.showel = showel.gameObject;
        PickedItem key = Item("Key", r, x: 3);
        key.gameObject.SetActive(false);
        GameObject box = Btn("Box", r, "ClickBox", -3);
        box.AddComponent<Renderer>().enabled = false;
        Door031Box boxScript = box.AddComponent<Door031Box>();
        boxScript.controller = room;
        boxScript.key = key.gameObject;
        boxScript.boxPart = Obj("BoxPart", r);
        boxScript.boxPart.SetActive(false);
        GameObject door = Btn("DoorLock", r, "OpenThisDoor");
        door.AddComponent<Door031Lock>().controller = room;
        Btn("Owl", r, "OwlSound").AddComponent<Door031Owl>();
        Play(room);
        Tap(GameObject.Find("Owl"));
        Assert.Contains("sndOwl", AudioSource.played);
        // A shake of z -2.5 before the rock moves leaves Showel unpickable. Once the rock is
        // dragged right (State 2), the same shake with 0.6 s sets State 3.
        Input.acceleration = new Vector3(0, 0, -2.5f);
        Host.Step();
        Assert.False(showel.enabled);
        Input.acceleration = new Vector3(0, 0, -1);
        Host.Drag(rock.gameObject, new Vector3(-1, -2, 0));
        Host.Wait(0.4f);
        Assert.Equal(2, State(room));
        Input.acceleration = new Vector3(0, 0, -2.5f);
        Host.Wait(0.6f);
        Assert.Equal(3, State(room));
        // Showel used on the box shows the key, and the key used on the lock solves the room after
        // 0.6 s.
        Use(showel);
        Tap(box);
        Assert.True(key.gameObject.activeSelf);
        Use(key);
        Tap(door);
        Host.Wait(0.6f);
        AssertSolved(31);
    }
}
