/*
 * Runs rooms 80 to 90 as scripted play-throughs, one test per room, in the same style. Each test
 * builds objects under the RoomController, wires the door components and calls Play. It then
 * drives taps, drags, item use and simulated acceleration, asserting states along the way and the
 * solve at the end. Rooms 80 and 82 seed Random before Play so their shuffles repeat. Room 86
 * instead branches on the state it reads.
 */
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
        // The ball's tk2dUIItem is retargeted below to the Game object, so taps on the ball reach
        // Door080Ball rather than the ball's own components.
        controller.ball = Scene.Button("Ball", r, null, "Move", 0, -0.87f);
        Door080Ball game = Obj("Game", r).AddComponent<Door080Ball>();
        controller.ball.GetComponent<tk2dUIItem>().sendMessageTarget = game.gameObject;
        game.ball = controller.ball;
        game.controller = room;
        // The controller and the game share one pins array, so both see the same three cups.
        controller.pins = game.pins = new GameObject[3];
        controller.checks = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            game.pins[i] = Btn("Cup" + i, r, "UpPin", i * 0.6f - 0.6f, -0.2f);
            controller.checks[i] = Obj("Check" + i, r);
            controller.checks[i].SetActive(false);
        }
        // Every cup gets all three pins, in the same order, plus the shared ball and check
        // controller.
        foreach (GameObject pin in game.pins)
        {
            Door080Pin cup = pin.AddComponent<Door080Pin>();
            cup.ball = game.ball;
            cup.checkController = controller;
            cup.pin1 = game.pins[0];
            cup.pin2 = game.pins[1];
            cup.pin3 = game.pins[2];
        }
        // Seed 80 makes the ball land under cup 1 at each pick the test relies on. Changing the
        // seed or the order of Random calls breaks the fixed cup choices below.
        Random.InitState(80);
        Play(room);
        for (int round = 0; round < 3; round++)
        {
            Tap(game.ball);
            Host.Wait(5);
            // In round 1 the test first picks cup 0 and checks that no tick appears. It then
            // shuffles, picks cup 1 and shuffles again before the pick that counts. A wrong guess
            // costs nothing but a reshuffle.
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
            // A correct pick shows the check whose index equals the round number (0, 1, 2).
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
        // The tilt component sits on the machete, whose collider starts off.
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
        // A leaf is tapped before tilting, and tilting right for 2.6 s then gives state 2.
        Tap(door.leaves[0]);
        Host.Wait(0.7f);
        Input.acceleration = new Vector3(1, 0, 0);
        Host.Wait(2.6f);
        Input.acceleration = Vector3.zero;
        Assert.Equal(2, State(room));
        Use(machete);
        // Each leaf takes two taps with the machete, 0.7 s apart, and is inactive 1.2 s after the
        // second.
        foreach (GameObject leaf in door.leaves)
        {
            Tap(leaf);
            Host.Wait(0.7f);
            Tap(leaf);
            Host.Wait(1.2f);
            Assert.False(leaf.activeSelf);
        }
        // Unity's overloaded == shows that the machete was destroyed once both leaves were gone.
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
            // Each picture gets a different switches value: 1, 3 and 5 for pictures 0, 1 and 2.
            picture.switches = i * 2 + 1;
            picture.centerPic = centreSprite;
            picture.doorController = controller;
        }
        Random.InitState(82);
        Play(room);
        // Returns the picture whose sprite currently equals the centre's, or null when none
        // matches.
        System.Func<GameObject> match = () => System.Array.Find(controller.items, item => item.GetComponent<tk2dSprite>().spriteId == centreSprite.spriteId);
        // Tapping a non-matching picture first must play the sndDz clip.
        Tap(System.Array.Find(controller.items, item => item != match()));
        Assert.Contains("sndDz", AudioSource.played);
        // Steps up to 5000 frames until the controller's counter i reaches 5. It taps the matching
        // picture whenever one exists and otherwise lets time pass until one appears.
        for (int frame = 0; frame < 5000 && controller.i < 5; frame++)
        {
            if (match() != null) Tap(match());
            else Host.Step();
        }
        Host.Step();
        AssertSolved(82);
        // After the solve the centre picture must stay the same across three seconds.
        int shown = centreSprite.spriteId;
        Host.Wait(3);
        Assert.Equal(shown, centreSprite.spriteId);
    }

    [Fact]
    public void Room83EnterTheCode()
    {
        RoomController room = Room(83);
        Door083KeyboardEventsHandler handler = room.gameObject.AddComponent<Door083KeyboardEventsHandler>();
        GameObject button = Btn("KeypadButton", room.gameObject);
        Door083KeyboardButton keypadButton = button.AddComponent<Door083KeyboardButton>();
        keypadButton.controller = room;
        keypadButton.keyboardController = handler.keyboardController = Keypad(room.gameObject, "83");
        Play(room);
        Tap(button);
        Host.Step();
        // A wrong code leaves the door shut, and the right code entered next still solves it.
        Enter(handler.keyboardController, "0");
        AssertShut(83);
        Enter(handler.keyboardController, "83");
        AssertSolved(83);
    }

    [Fact]
    public void Room84BuryTheBoxTheBatAndTheHatWithinTwoSeconds()
    {
        RoomController room = Room(84);
        GameObject r = room.gameObject;
        Door084Ground ground = Btn("Ground", r, "HideToGround", 0, -2).AddComponent<Door084Ground>();
        ground.controller = room;
        string[] names = { "Box", "Bat", "Hat" };
        PickedItem[] items = new PickedItem[3];
        GameObject[] prefabs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            items[i] = Item(names[i], r, x: i - 1, y: 2);
            // Each item gets an unparented copy far off at x = 50, handed to the ground component
            // as its prefab.
            prefabs[i] = Item(names[i], null, x: 50).gameObject;
        }
        ground.box = items[0].gameObject;
        ground.bat = items[1].gameObject;
        ground.hat = items[2].gameObject;
        ground.boxPrefab = prefabs[0];
        ground.batPrefab = prefabs[1];
        ground.hatPrefab = prefabs[2];
        PickedItem key = Item("Key", r, x: 2, y: -3);
        ground.key = key.gameObject;
        Btn("DoorLock", r, "OpenThisDoor", -3, 3).AddComponent<Door084OpenThisDoor>().controller = room;
        Play(room);
        // All three items are picked up, then the bat is selected through its parent and buried.
        foreach (PickedItem item in items) Tap(item.gameObject);
        Tap(items[1].transform.parent.gameObject);
        Tap(ground.gameObject);
        Host.Wait(2.4f);
        // Unity appends (Clone) to instantiated copies. After 2.4 s a bat copy exists at z = 0,
        // and a second later it can be picked up again.
        GameObject batAgain = GameObject.Find("Bat(Clone)");
        Assert.Equal(0f, batAgain.transform.localPosition.z);
        Host.Wait(1);
        Tap(batAgain);
        // Buries the bat copy, the box and the hat in that order, each selected through its
        // parent. The key is then usable after a 3.3 s wait.
        foreach (GameObject item in new[] { batAgain, ground.box, ground.hat })
        {
            Tap(item.transform.parent.gameObject);
            Tap(ground.gameObject);
        }
        Host.Wait(3.3f);
        Use(key);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(84);
    }

    [Fact]
    public void Room85BoilTheWaterBrewTheTeaForTheKey()
    {
        RoomController room = Room(85);
        GameObject r = room.gameObject;
        PickedItem teapotItem = Item("TeapotMetallItem", r, x: 3), hand = Item("Hand", r, x: 2), key = Item("Key", r, x: -3);
        hand.GetComponent<Collider>().enabled = key.GetComponent<Collider>().enabled = false;
        GameObject water = Btn("Water", r, "ClickWater", 0, 2);
        Scene.Sprite(water, "Water", "Water").color = new Color(1, 1, 1, 0);
        water.AddComponent<Door085Water>().controller = room;
        PickedItem teapot = Item("TeapotMetall", r, false, -1, onClick: "ClickTeapotMetall");
        teapot.gameObject.AddComponent<Renderer>().enabled = false;
        Scene.Sprite(teapot.gameObject, "Teapot", "Teapot", "TeapotWithHand");
        Door085TeapotMetall stove = teapot.gameObject.AddComponent<Door085TeapotMetall>();
        stove.controller = room;
        stove.water = water;
        stove.hand = hand.gameObject;
        stove.smoke = Obj("Smoke", r);
        PickedItem blue = Item("TeatopBlue", r, false, -2, onClick: "ClickTeapotBlue");
        Door085teapotBlue blueTeapot = blue.gameObject.AddComponent<Door085teapotBlue>();
        blueTeapot.controller = room;
        blueTeapot.smoke = Obj("BlueSmoke", r);
        Door085Tea tea = Btn("Cup", r, "MakeTea", 1, -2).AddComponent<Door085Tea>();
        tea.controller = room;
        tea.heater = Obj("Heater", r);
        tea.heater.SetActive(false);
        tea.key = key.gameObject;
        Btn("DoorLock", r, "OpenThisDoor", 3, 3).AddComponent<Door085OpenThisDoor>().controller = room;
        Play(room);
        // Tapping the water before anything else gives state 2.
        Tap(water);
        Host.Wait(0.6f);
        Assert.Equal(2, State(room));
        Use(teapotItem);
        Tap(teapot.gameObject);
        // Putting the metal teapot in place still leaves the hand's collider off.
        Assert.False(hand.GetComponent<Collider>().enabled);
        // Tapping the water now hides it and leaves no active item in the inventory.
        Tap(water);
        Host.Wait(0.6f);
        Assert.False(water.activeSelf);
        Assert.Null(gameManager.GetInventoryController().GetActiveItem());
        Tap(teapotItem.transform.parent.gameObject);
        Assert.Equal(4, State(room));
        // After the teapot item is reselected (state 4), tapping the teapot and waiting 1.6 s
        // gives state 9.
        Tap(teapot.gameObject);
        Host.Wait(1.6f);
        Assert.Equal(9, State(room));
        // Using the hand on the teapot gives state 3. Tapping the blue teapot after reselection
        // gives state 5.
        Use(hand);
        Tap(teapot.gameObject);
        Host.Wait(0.6f);
        Assert.Equal(3, State(room));
        Tap(teapot.transform.parent.gameObject);
        Tap(blue.gameObject);
        Host.Wait(0.6f);
        Assert.Equal(5, State(room));
        Use(blue);
        // Pouring with the blue teapot on the cup reaches state 7 after about a second, and the
        // key then opens the lock.
        Tap(tea.gameObject);
        Host.Wait(1.1f);
        Assert.Equal(7, State(room));
        Use(key);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(85);
    }

    [Fact]
    public void Room86CloseTheWindowLightTheCandleTouchTheRightHand()
    {
        RoomController room = Room(86);
        GameObject r = room.gameObject;
        PickedItem matchBox = Item("MatchBox", r, x: 3), key = Item("Key", r, x: -3, y: 2);
        matchBox.GetComponent<Collider>().enabled = key.GetComponent<Collider>().enabled = false;
        key.gameObject.AddComponent<Door086Key>().controller = room;
        key.gameObject.SetActive(false);
        Door086Window window = Btn("Window", r, "ClosedWindow", 0, 3).AddComponent<Door086Window>();
        window.controller = room;
        window.windowBack = Obj("WindowBack", r);
        window.matchBox = matchBox.gameObject;
        Door086Candle candle = Btn("Candle", r, "MakeFire").AddComponent<Door086Candle>();
        candle.controller = room;
        candle.windowController = window;
        candle.flame = Obj("Flame", r);
        candle.particle = Obj("Particle", r);
        candle.heck = Obj("Heck", r);
        candle.heck.SetActive(false);
        Door086HeckHand[] hands = new Door086HeckHand[2];
        for (int i = 0; i < 2; i++)
        {
            hands[i] = Btn("Hand" + i, r, "TouchHand", i * 2 - 1, 1).AddComponent<Door086HeckHand>();
            hands[i].controller = room;
            hands[i].candleController = candle;
            hands[i].key = key.gameObject;
            hands[i].flame = candle.flame;
            hands[i].particle = candle.particle;
            hands[i].heck = candle.heck;
        }
        candle.leftHand = hands[0];
        candle.rightHand = hands[1];
        Door086OpenThisDoor door = Btn("DoorLock", r, "OpenThisDoor", 3, 3).AddComponent<Door086OpenThisDoor>();
        door.controller = room;
        door.matchBox = matchBox.gameObject;
        Play(room);
        Tap(window.gameObject);
        Host.Wait(0.4f);
        // Closing the window gives state 2 before the candle can be lit.
        Assert.Equal(2, State(room));
        Use(matchBox);
        Tap(candle.gameObject);
        Host.Wait(0.6f);
        // The hand to touch depends on the state after lighting: state 5 means hands[1], otherwise
        // hands[0]. The first correct touch gives state 3.
        Tap(hands[State(room) == 5 ? 1 : 0].gameObject);
        Host.Wait(0.4f);
        Assert.Equal(3, State(room));
        Tap(matchBox.transform.parent.gameObject);
        Tap(candle.gameObject);
        Host.Wait(0.6f);
        // In the second round the mapping is reversed (state 5 means hands[0]), and the correct
        // touch gives state 7.
        Tap(hands[State(room) == 5 ? 0 : 1].gameObject);
        Host.Wait(0.6f);
        Assert.Equal(7, State(room));
        Use(key);
        Tap(door.gameObject);
        AssertSolved(86);
        // Unity's overloaded == shows that the matchbox was destroyed by the time the door opened.
        Assert.True(matchBox == null);
    }

    [Fact]
    public void Room87SlideTheBoardAsideAndEnterTheCode()
    {
        RoomController room = Room(87);
        GameObject r = room.gameObject;
        Door087KeyboardEventsHandler handler = r.AddComponent<Door087KeyboardEventsHandler>();
        Door087Board board = Btn("Board", r, "HideBoard").AddComponent<Door087Board>();
        // The board points at its own object as backBoard, and the keypad button's collider starts
        // off.
        board.backBoard = board.gameObject;
        board.button = Btn("KeypadButton", r);
        board.button.GetComponent<Collider>().enabled = false;
        Door087KeyboardButton keypadButton = board.button.AddComponent<Door087KeyboardButton>();
        keypadButton.controller = room;
        keypadButton.keyboardController = handler.keyboardController = Keypad(r, "87");
        Play(room);
        // Host.Tap reports false for the keypad button while the board still covers it.
        Assert.False(Host.Tap(board.button));
        Tap(board.gameObject);
        Host.Wait(1.1f);
        Tap(board.button);
        Host.Step();
        Enter(handler.keyboardController, "87");
        AssertSolved(87);
    }

    [Fact]
    public void Room88BuildTheSnowmanAndDressIt()
    {
        RoomController room = Room(88);
        GameObject r = room.gameObject;
        string[] names = { "Bucket", "Carrot", "EyeLeft", "EyeRight", "ButtonTop", "ButtonBottom", "Broom" };
        Door088SnowmenItems snowman = Btn("Snowman", r, "AddedItems", 0, 3).AddComponent<Door088SnowmenItems>();
        snowman.controller = room;
        snowman.items = new GameObject[7];
        snowman.objects = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            snowman.items[i] = Item(names[i], r, x: i - 3, y: -3).gameObject;
            snowman.items[i].GetComponent<Collider>().enabled = false;
            snowman.objects[i] = Obj("Dressing" + i, r);
            snowman.objects[i].SetActive(false);
        }
        GameObject[] balls = new GameObject[3];
        // Slots are chained: each slot's middleBall is the slot below it (null for Slot0), and the
        // third slot is named HeadBall.
        GameObject below = null;
        for (int i = 0; i < 3; i++)
        {
            balls[i] = Btn("Ball" + i, r, x: i * 2 - 3, y: -2, onDown: "OnDown", onRelease: "OnRelease");
            balls[i].AddComponent<tk2dUIDragItem>();
            balls[i].AddComponent<Door088SlideBall>().dropPositoin = -2;
            Door088SnowHumman slot = Obj(i == 2 ? "HeadBall" : "Slot" + i, r, 2, i).AddComponent<Door088SnowHumman>();
            slot.gameObject.AddComponent<Collider>();
            slot.gameObject.AddComponent<Renderer>().enabled = false;
            slot.controller = room;
            slot.ball = balls[i];
            slot.middleBall = below;
            slot.bucket = snowman.items[0];
            below = slot.gameObject;
        }
        Play(room);
        // Dropping the middle ball before the bottom one leaves it active, so the balls must go on
        // in order.
        Host.Drag(balls[1], new Vector3(2, 1, 0));
        Assert.True(balls[1].activeSelf);
        Host.Wait(1.5f);
        // The balls are dropped bottom to top at (2, 0), (2, 1) and (2, 2), reaching state 3.
        foreach (int i in new[] { 0, 1, 2 }) Host.Drag(balls[i], new Vector3(2, i, 0));
        Assert.Equal(3, State(room));
        // Expected state after each dressing item, in names order. The broom brings it to 0 just
        // before the solve check.
        int[] states = { 6, 7, 7, 7, 7, 8, 0 };
        for (int i = 0; i < 7; i++)
        {
            Use(snowman.items[i].GetComponent<PickedItem>());
            Tap(snowman.gameObject);
            Assert.Equal(states[i], State(room));
        }
        AssertSolved(88);
    }

    [Fact]
    public void Room89EnterTheCode()
    {
        RoomController room = Room(89);
        Door089KeyboardEventsHandler handler = room.gameObject.AddComponent<Door089KeyboardEventsHandler>();
        GameObject button = Btn("KeypadButton", room.gameObject);
        Door089KeyboardButton keypadButton = button.AddComponent<Door089KeyboardButton>();
        keypadButton.controller = room;
        keypadButton.keyboardController = handler.keyboardController = Keypad(room.gameObject, "89");
        Play(room);
        Tap(button);
        Host.Step();
        // A wrong code leaves the door shut, and the right code entered next still solves it.
        Enter(handler.keyboardController, "0");
        AssertShut(89);
        Enter(handler.keyboardController, "89");
        AssertSolved(89);
    }

    [Fact]
    public void Room90ShakeDownTheBucketPumpWaterForThePig()
    {
        RoomController room = Room(90);
        GameObject r = room.gameObject;
        PickedItem bucketItem = Item("BucketItem", r, x: 3, y: 2);
        bucketItem.GetComponent<Collider>().enabled = false;
        bucketItem.gameObject.AddComponent<Door090ShakePhone>().controller = room;
        PickedItem leverItem = Item("LeverItem", r, x: -3);
        leverItem.GetComponent<Collider>().enabled = false;
        PickedItem bucket = Item("Bucket", r, false, 1, -1, "AddedBucket");
        bucket.gameObject.AddComponent<Renderer>().enabled = false;
        Door090Bucket spot = bucket.gameObject.AddComponent<Door090Bucket>();
        spot.controller = room;
        spot.leverItem = leverItem.gameObject;
        GameObject pump = Btn("Pump", r, "AddedLever", 0, 1);
        // The pump is turned 250 degrees about z. The pump lever starts inactive, and the rotation
        // component starts disabled.
        pump.transform.localEulerAngles = new Vector3(0, 0, 250);
        Dorr090Lever lever = pump.AddComponent<Dorr090Lever>();
        lever.controller = room;
        lever.lever = Obj("PumpLever", pump);
        lever.lever.SetActive(false);
        Door090RotateLever rotate = pump.AddComponent<Door090RotateLever>();
        rotate.enabled = false;
        rotate.controller = room;
        rotate.water = Obj("Water", r);
        rotate.waterBucket = Obj("BucketWater", r);
        rotate.bucket = bucket.gameObject;
        Door090Trough trough = Btn("Trough", r, "AddedWater", -2, -2).AddComponent<Door090Trough>();
        trough.controller = room;
        trough.icon = Obj("Icon", r);
        trough.pig = Obj("Pig", r);
        Scene.Sprite(trough.pig, "Pig", "Pig", "PigOnFits");
        PickedItem key = Item("Key", r, x: -3, y: 3);
        trough.key = key.gameObject;
        key.gameObject.SetActive(false);
        Btn("DoorLock", r, "OpenThisDoor", 3, 3).AddComponent<Door090OpenThisDoor>().controller = room;
        Play(room);
        // An upward acceleration of 2 held for 0.6 s gives state 2 before the bucket is used.
        Input.acceleration = new Vector3(0, 2, 0);
        Host.Wait(0.6f);
        Input.acceleration = Vector3.zero;
        Assert.Equal(2, State(room));
        Use(bucketItem);
        // Placing the bucket gives state 5, and adding the lever gives state 7.
        Tap(bucket.gameObject);
        Assert.Equal(5, State(room));
        Use(leverItem);
        Tap(pump);
        Assert.Equal(7, State(room));
        // Three downward drags of the pump, each followed by 0.6 s, leave the room at state 4.
        for (int pull = 0; pull < 3; pull++)
        {
            Host.Drag(pump, new Vector3(0, -0.5f, 0));
            Host.Wait(0.6f);
        }
        Assert.Equal(4, State(room));
        Use(bucket);
        Tap(trough.gameObject);
        // Carrying the filled bucket to the trough reaches state 9 after 0.9 s, and the key then
        // opens the lock.
        Host.Wait(0.9f);
        Assert.Equal(9, State(room));
        Use(key);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(90);
    }
}
