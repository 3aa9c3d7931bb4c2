/*
 * Drives rooms 32 to 42 through their puzzles from start to solved. Each test builds the room's
 * objects with the GameTest helpers, fills the door scripts' fields with them, and calls Play. It
 * then sends taps, drags, held presses, accelerometer readings and timed waits through Host, and
 * checks State(room) after key steps. Objects that a puzzle reveals later start inactive or with
 * their collider disabled, so early taps on them are expected to do nothing. Steps inside a test
 * must stay in order, because each state check expects the actions before it.
 */
using UnityEngine;
using Xunit;

public class Rooms032To042Tests : GameTest
{
    /// <summary>
    /// Room 32: the crates must not move before the keypad code is entered, then one slides aside
    /// and the axe cuts the wire.
    /// </summary>
    [Fact]
    public void Room32EnterTheCodeDragTheBoxesAsideCutTheWire()
    {
        RoomController room = Room(32);
        GameObject r = room.gameObject;
        Door032Controller controller = r.AddComponent<Door032Controller>();
        // The same keypad controller goes to the door script and, below, to the keypad button, and
        // Enter later types into it.
        controller.keyboardController = Keypad(r, "32");
        controller.keyboard = Btn("KeypadButton", r, "Clicked");
        controller.keyboard.AddComponent<Door032KeyboardButton>().keyboardController = controller.keyboardController;
        controller.items = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            controller.items[i] = Btn("Crate" + i, r, x: i);
            Scene.Sprite(controller.items[i], "Crate", "Crate");
            // Each crate's drag component starts disabled, so the first drag below is expected to
            // leave crate 1 where it was made (x: i gives x = 1).
            controller.items[i].AddComponent<tk2dUIDragItem>().enabled = false;
        }
        PickedItem axe = Item("Axe", r, x: 1);
        controller.wire = Btn("Wire", r, "Click", -1);
        // The wire's collider starts off, so it cannot be tapped until the crates are dealt with.
        controller.wire.GetComponent<Collider>().enabled = false;
        Scene.Sprite(controller.wire, "Wire", "Wire", "WireBroken");
        Door032Wire wire = controller.wire.AddComponent<Door032Wire>();
        wire.controller = room;
        wire.doorController = controller;
        Play(room);
        // Drag before the code: crate 1 is asserted to stay at x = 1.
        Host.Drag(controller.items[1], new Vector3(3, 0, 0));
        Assert.Equal(1f, controller.items[1].transform.position.x);
        Tap(controller.keyboard);
        // One frame passes after opening the keypad before digits are entered.
        Host.Step();
        Enter(controller.keyboardController, "32");
        // The same drag after the code is expected to reach x = 3, to three decimal places.
        Host.Drag(controller.items[1], new Vector3(3, 0, 0));
        Assert.Equal(3f, controller.items[1].transform.position.x, 3);
        Use(axe);
        Tap(controller.wire);
        // The wire tap is followed by 0.6 s before the solved check.
        Host.Wait(0.6f);
        AssertSolved(32);
        // Solving is also expected to deactivate both crates.
        Assert.All(controller.items, item => Assert.False(item.activeSelf));
    }

    /// <summary>
    /// Room 33: tilt the phone to tip the crumpled paper out, type it on the typewriter, read the
    /// code and enter it.
    /// </summary>
    [Fact]
    public void Room33ShakeOutThePaperTypeItAndEnterTheCode()
    {
        RoomController room = Room(33);
        GameObject r = room.gameObject;
        PickedItem paper = Item("PaperJank", r, x: 2);
        // The paper's collider starts off; only the tilt below is expected to make it usable.
        paper.GetComponent<Collider>().enabled = false;
        tk2dSprite paperSprite = Scene.Sprite(paper.gameObject, "Crumpled", "Crumpled", "HalfCode");
        paper.gameObject.AddComponent<Door033Paper>();
        Door033Basket basket = Obj("Basket", r).AddComponent<Door033Basket>();
        basket.controller = room;
        basket.paper = paper.gameObject;
        Door033Typewriter typewriter = Btn("Typewriter", r, "Click").AddComponent<Door033Typewriter>();
        typewriter.controller = room;
        typewriter.paperIn = Obj("PaperIn", r);
        typewriter.paperOut = Item("PaperOut", r).gameObject;
        tk2dSprite pageSprite = Scene.Sprite(typewriter.paperOut, "Typed", "Typed", "FullCode");
        typewriter.paperOut.AddComponent<Door033PaperOut>();
        // Paper in and out of the typewriter start hidden, so the first typewriter tap must not
        // show paperOut.
        typewriter.paperIn.SetActive(false);
        typewriter.paperOut.SetActive(false);
        Door033Controller controller = r.AddComponent<Door033Controller>();
        controller.keyboardController = Keypad(r, "33");
        controller.keyboard = typewriter.keyboard = Btn("KeypadButton", r, "Clicked");
        // The keypad button starts without a collider and is shared with the typewriter's keyboard
        // field.
        controller.keyboard.GetComponent<Collider>().enabled = false;
        Door033KeyboardButton button = controller.keyboard.AddComponent<Door033KeyboardButton>();
        button.keyboardController = controller.keyboardController;
        button.controller = room;
        Play(room);
        // Tapping the typewriter before the paper is found leaves paperOut inactive.
        Tap(typewriter.gameObject);
        Assert.False(typewriter.paperOut.activeSelf);
        // A sideways reading of x = 2 held for 0.5 s is expected to bring the room to state 2.
        Input.acceleration = new Vector3(2, 0, 0);
        Host.Wait(0.5f);
        Assert.Equal(2, State(room));
        Use(paper);
        Assert.Equal(1, paperSprite.spriteId);
        // After the paper is used, two typewriter taps are expected to take the state to 5.
        Tap(typewriter.gameObject);
        Tap(typewriter.gameObject);
        Assert.Equal(5, State(room));
        // Tapping the typed page and letting one frame pass sets the page sprite id to 1.
        Tap(typewriter.paperOut);
        Host.Step();
        Assert.Equal(1, pageSprite.spriteId);
        Tap(controller.keyboard);
        Host.Step();
        Enter(controller.keyboardController, "33");
        AssertSolved(33);
    }

    /// <summary>
    /// Room 34: turn the phone over and back, press the buttons in a set order, pull the lever,
    /// then use the key on the lock.
    /// </summary>
    [Fact]
    public void Room34TurnThePhoneSetTheButtonsPullTheLever()
    {
        RoomController room = Room(34);
        GameObject r = room.gameObject;
        Door034Hand hand = r.AddComponent<Door034Hand>();
        hand.controller = room;
        hand.actionHint = Obj("ActionHint", r).AddComponent<Animator>();
        hand.hand = Obj("Hand", r);
        Scene.Sprite(hand.hand, "Closed", "Closed", "Hand");
        hand.items = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            hand.items[i] = Btn("Button" + i, r, "RotateButton", i);
            // Button colliders start off until the phone-turning steps are done.
            hand.items[i].GetComponent<Collider>().enabled = false;
            hand.items[i].AddComponent<Door034Button>();
        }
        PickedItem key = Item("Key", r, x: 3);
        Door034Key keyScript = key.gameObject.AddComponent<Door034Key>();
        keyScript.controller = room;
        keyScript.hand = hand.hand;
        keyScript.buttons = hand.items;
        // The key starts inactive until the lever step.
        key.gameObject.SetActive(false);
        Door034Lever lever = Btn("Lever", r, onDown: "OnDown", onRelease: "OnUp").AddComponent<Door034Lever>();
        lever.hand = hand.hand;
        lever.key = key.gameObject;
        lever.controller = room;
        lever.buttons = hand.items;
        GameObject door = Btn("DoorLock", r, "OpenThisDoor");
        // The lock sends its tap message to the key object, so the key's script handles the door.
        door.GetComponent<tk2dUIItem>().sendMessageTarget = key.gameObject;
        Play(room);
        // Upright (y = 0.8) for 0.5 s, then face down (z = -1) for one frame, gives state 1.
        Input.acceleration = new Vector3(0, 0.8f, 0);
        Host.Wait(0.5f);
        Input.acceleration = new Vector3(0, 0, -1);
        Host.Step();
        Assert.Equal(1, State(room));
        // Back upright for 1.6 s gives state 2.
        Input.acceleration = new Vector3(0, 0.8f, 0);
        Host.Wait(1.6f);
        Assert.Equal(2, State(room));
        // Order matters: button 0 three times, then button 1 twice, 0.3 s apart, with button 2
        // untouched, gives state 5.
        foreach (int i in new[] { 0, 0, 0, 1, 1 })
        {
            Tap(hand.items[i]);
            Host.Wait(0.3f);
        }
        Assert.Equal(5, State(room));
        // The lever tap with 0.5 s to settle gives state 6.
        Tap(lever.gameObject);
        Host.Wait(0.5f);
        Assert.Equal(6, State(room));
        Use(key);
        Tap(door);
        Host.Wait(0.5f);
        AssertSolved(34);
    }

    /// <summary>
    /// Room 35: each of three symbols is tapped a set number of times.
    /// </summary>
    [Fact]
    public void Room35SetTheThreeSymbols()
    {
        RoomController room = Room(35);
        Door035Controller controller = room.gameObject.AddComponent<Door035Controller>();
        controller.controller = room;
        controller.symbols = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            controller.symbols[i] = Btn("Symbol" + i, room.gameObject, "ClickSymbol", i);
            Scene.Sprite(controller.symbols[i], "Blank", "Plus", "Blank", "", "", "Minus", "Question");
            controller.symbols[i].AddComponent<Door035Symbol>();
        }
        Play(room);
        // Play alone already puts the room in state 1.
        Assert.Equal(1, State(room));
        // A single tap on symbol 1 plus a frame keeps state 1; the tap still counts toward the
        // totals below.
        Tap(controller.symbols[1]);
        Host.Step();
        Assert.Equal(1, State(room));
        // With the earlier tap, the totals are symbol 0 four times, symbol 1 twice and symbol 2
        // twice, followed by one frame.
        foreach (int i in new[] { 0, 0, 0, 0, 1, 2, 2 })
        {
            Tap(controller.symbols[i]);
        }
        Host.Step();
        AssertSolved(35);
    }

    /// <summary>
    /// Room 36: the doors only slide after the button is pressed, and both must be pulled fully
    /// apart.
    /// </summary>
    [Fact]
    public void Room36PressTheButtonThenSlideBothDoorsOpen()
    {
        RoomController room = Room(36);
        GameObject r = room.gameObject;
        // The doors start at local x 0 and 0.1, both at y 0.15; the drags below keep that y.
        GameObject left = Btn("LeftDoor", r, x: 0, y: 0.15f), right = Btn("RightDoor", r, x: 0.1f, y: 0.15f);
        Door036LeftDoor leftDoor = left.AddComponent<Door036LeftDoor>();
        Door036RightDoor rightDoor = right.AddComponent<Door036RightDoor>();
        leftDoor.controller = rightDoor.controller = room;
        rightDoor.leftDoor = left;
        // Both door scripts start disabled, so dragging before the button press must not move
        // them.
        leftDoor.enabled = rightDoor.enabled = false;
        Door036Button button = Btn("Button", r, "Click", 0, -2).AddComponent<Door036Button>();
        Door036Controller controller = r.AddComponent<Door036Controller>();
        button.doors = controller.doors = new[] { left, right };
        button.controller = controller.controller = room;
        Play(room);
        // A drag before the button is expected to leave the right door at x 0.1.
        Host.Drag(right, new Vector3(2, 0.15f, 0));
        Assert.Equal(0.1f, right.transform.localPosition.x, 3);
        Tap(button.gameObject);
        // The button tap and 0.3 s wait give state 2.
        Host.Wait(0.3f);
        Assert.Equal(2, State(room));
        // Dragging the pointer to x 0.3 is expected to put the right door at local x 0.65, not at
        // the pointer's x.
        Host.Drag(right, new Vector3(0.3f, 0.15f, 0));
        Assert.Equal(0.65f, right.transform.localPosition.x, 3);
        // The right door goes to 1.2 and the left to -1.2; after 0.4 s the room is solved.
        Host.Drag(right, new Vector3(1.2f, 0.15f, 0));
        Host.Drag(left, new Vector3(-1.2f, 0.15f, 0));
        Host.Wait(0.4f);
        AssertSolved(36);
        // After solving, the state is expected to be back at 0.
        Assert.Equal(0, State(room));
    }

    /// <summary>
    /// Room 37: tap the snake away, then enter the keypad code.
    /// </summary>
    [Fact]
    public void Room37HideTheSnakeAndEnterTheCode()
    {
        RoomController room = Room(37);
        GameObject r = room.gameObject;
        GameObject snake = Btn("Snake", r, "ClickOnSnake");
        Scene.Sprite(snake, "Snake", "Snake");
        snake.AddComponent<Door037Snake>();
        Door037KeyboardEventsHandler handler = r.AddComponent<Door037KeyboardEventsHandler>();
        GameObject keypadButton = Btn("KeypadButton", r);
        // One keypad controller is shared by the events handler and the keypad button through the
        // chained assignment.
        handler.keyboardController = keypadButton.AddComponent<Door037KeyboardButton>().keyboardController = Keypad(r, "37");
        Play(room);
        Tap(snake);
        // The snake is expected to be inactive 1.1 s after the tap.
        Host.Wait(1.1f);
        Assert.False(snake.activeSelf);
        Tap(keypadButton);
        Host.Step();
        Enter(handler.keyboardController, "37");
        AssertSolved(37);
        // Once solved, tapping the keypad button must not reopen the keyboard.
        Tap(keypadButton);
        Assert.False(handler.keyboardController.keyboard.activeSelf);
    }

    /// <summary>
    /// Room 38: crack the wall three times, fit the lever, pull it, then the lock needs the key.
    /// </summary>
    [Fact]
    public void Room38CrackTheWallFitTheLeverOpenTheSafe()
    {
        RoomController room = Room(38);
        GameObject r = room.gameObject;
        Door038CrackWall wall = Btn("Wall", r, "CrackWall").AddComponent<Door038CrackWall>();
        Scene.Sprite(wall.gameObject, "Crack1", "Crack1", "Crack2", "Crack3");
        wall.controller = room;
        wall.safe = Obj("Safe", r);
        Scene.Sprite(wall.safe, "Safe", "Safe", "SafeOpened");
        // The lever item exists from the start, but tapping it must not put it in the inventory
        // yet.
        wall.lever = Item("LeverItem", r, false, 1).gameObject;
        Door038Lever lever = Btn("Lever", r, x: 2, onDown: "ClickLeverDown", onRelease: "ClickLeverUp").AddComponent<Door038Lever>();
        lever.safe = wall.safe;
        lever.controller = room;
        lever.safeDoor = Obj("SafeDoor", r);
        PickedItem key = Item("Key", r, x: 3);
        lever.key = key.gameObject;
        Btn("Place", r, "MakeLever", -2).AddComponent<Door038PlaceForLever>().lever = lever.gameObject;
        GameObject door = Btn("DoorLock", r, "OpenThisDoor", 0, 2);
        door.AddComponent<Door038OpenDoor>().controller = room;
        // The safe, lever, safe door and key start inactive.
        foreach (GameObject hidden in new[] { wall.safe, lever.gameObject, lever.safeDoor, key.gameObject }) hidden.SetActive(false);
        Play(room);
        Tap(wall.lever);
        // Inventory cell 0 stays empty because the wall is not yet cracked.
        Assert.Null(gameManager.GetInventoryController().cells[0].item);
        // Three wall taps give state 2.
        for (int i = 0; i < 3; i++) Tap(wall.gameObject);
        Assert.Equal(2, State(room));
        Use(wall.lever.GetComponent<PickedItem>());
        // The placement spot is found by name because no reference to it was kept.
        Tap(GameObject.Find("Place"));
        Tap(lever.gameObject);
        Assert.Equal(5, State(room));
        // Tapping the door without the key keeps room 38 shut.
        Tap(door);
        AssertShut(38);
        Use(key);
        Tap(door);
        AssertSolved(38);
    }

    /// <summary>
    /// Room 39: drag the box, fit the bulb and the wire, then hold the wheel with the lever on it.
    /// </summary>
    [Fact]
    public void Room39BulbWireLeverThenHoldTheWheel()
    {
        RoomController room = Room(39);
        GameObject r = room.gameObject;
        PickedItem bulb = Item("LightBulb", r, x: 1), wirePart = Item("WirePart", r, x: 2), leverItem = Item("LeverItem", r, x: 3);
        // All three items start with colliders off and are freed one by one.
        foreach (PickedItem item in new[] { bulb, wirePart, leverItem }) item.GetComponent<Collider>().enabled = false;
        Door039DrugBox box = Btn("DrugBox", r, x: -1, y: -2.2f).AddComponent<Door039DrugBox>();
        box.lightBulb = bulb.gameObject;
        box.controller = room;
        GameObject socket = Btn("Socket", r, "EnableLightBulb", -2);
        // The socket's renderer starts disabled.
        socket.AddComponent<Renderer>().enabled = false;
        Door039Light light = socket.AddComponent<Door039Light>();
        light.wireItem = wirePart.gameObject;
        light.controller = room;
        Door039Wire wire = Btn("Wire", r, "MakeWire", -3).AddComponent<Door039Wire>();
        Scene.Sprite(wire.gameObject, "WireBroken", "WireBroken", "Wire");
        wire.lever = leverItem.gameObject;
        wire.controller = room;
        Door039Wheel wheel = Btn("Wheel", r, "EnableLeverOnWheel", 0, 2, "OnDownClick", "OnUpClick").AddComponent<Door039Wheel>();
        wheel.controller = room;
        wheel.lever = Obj("Lever", wheel.gameObject);
        wheel.lever.SetActive(false);
        wheel.lighting = Obj("Lighting", r);
        // The lighting and lighter sprites start fully transparent (alpha 0).
        Scene.Sprite(wheel.lighting, "Lighting", "Lighting").color = new Color(1, 1, 1, 0);
        wheel.lightOnLighter = Obj("Lighter", r);
        Scene.Sprite(wheel.lightOnLighter, "Lighter", "Lighter").color = new Color(1, 1, 1, 0);
        wheel.buttonCover = Obj("Cover", r);
        wheel.button = Btn("Button", r, "OpenThisDoor", 3, 3);
        // The final button's collider starts off.
        wheel.button.GetComponent<Collider>().enabled = false;
        wheel.button.AddComponent<Door039OpenThisDoor>().controller = room;
        Play(room);
        // Dragging the box from x -1 to -0.5 and waiting 0.6 s gives state 2.
        Host.Drag(box.gameObject, new Vector3(-0.5f, -2.2f, 0));
        Host.Wait(0.6f);
        Assert.Equal(2, State(room));
        Use(bulb);
        Tap(socket);
        Assert.Equal(5, State(room));
        Use(wirePart);
        Tap(wire.gameObject);
        Assert.Equal(7, State(room));
        // Holding the wheel for 2.2 s before the lever is fitted must leave state at 7.
        Host.Down(wheel.gameObject);
        Host.Wait(2.2f);
        Host.Up();
        Assert.Equal(7, State(room));
        Use(leverItem);
        Tap(wheel.gameObject);
        // With the lever fitted: a 1 s hold, then a 2.1 s hold and 3.6 s wait, reach state 9.
        Host.Down(wheel.gameObject);
        Host.Wait(1);
        Host.Up();
        Host.Down(wheel.gameObject);
        Host.Wait(2.1f);
        Host.Up();
        Host.Wait(3.6f);
        Assert.Equal(9, State(room));
        Tap(wheel.button);
        AssertSolved(39);
    }

    /// <summary>
    /// Room 40: open the tap, pull out the rag, plug the spout with it, and use the key.
    /// </summary>
    [Fact]
    public void Room40OpenTheTapPullTheRagPlugTheTap()
    {
        RoomController room = Room(40);
        GameObject r = room.gameObject;
        GameObject holder = Btn("Tap", r, "OpenWater");
        Scene.Sprite(holder, "Tap", "Tap").color = new Color(1, 1, 1, 0);
        Door040Tap tap = holder.AddComponent<Door040Tap>();
        tap.controller = room;
        // The rag sits at (1.35, 0.55) with its collider off; the drag below pulls it down to y
        // 0.3.
        PickedItem rag = Item("Rag", r, false, 1.35f, 0.55f);
        rag.GetComponent<Collider>().enabled = false;
        rag.gameObject.AddComponent<Door040Rag>().controller = room;
        tap.rag = rag.gameObject;
        // The chained assignment gives the same spout to the tap script and the rag script.
        tap.tap = rag.GetComponent<Door040Rag>().tap = Btn("Spout", r, "LockTip", -1);
        // The spout sends its taps to the holder, which carries Door040Tap.
        tap.tap.GetComponent<tk2dUIItem>().sendMessageTarget = holder;
        tap.tap.GetComponent<Collider>().enabled = false;
        tap.tile = Obj("Tile", r);
        tap.duck = Obj("Duck", r);
        tap.plug = Btn("Plug", r);
        tap.waterRoundDuck = Obj("RoundDuck", r);
        tap.waterRoundPlug = Obj("RoundPlug", r);
        tap.water = Obj("Water", r);
        Scene.Sprite(tap.water, "Water", "Water").color = new Color(1, 1, 1, 0);
        PickedItem key = Item("Key", r, x: 3);
        key.GetComponent<Collider>().enabled = false;
        tap.key = key.gameObject;
        GameObject door = Btn("DoorLock", r, "OpenThisDoor", 0, 3);
        door.AddComponent<Door040OpenThisDoor>().controller = room;
        Play(room);
        Tap(holder);
        Assert.Equal(2, State(room));
        Host.Drag(rag.gameObject, new Vector3(1.35f, 0.3f, 0));
        Host.Wait(0.6f);
        Assert.Equal(3, State(room));
        // Tapping the spout with nothing selected keeps state 3.
        Tap(tap.tap);
        Assert.Equal(3, State(room));
        Use(rag);
        // With the rag in use, the spout tap plus 1.6 s gives state 4.
        Tap(tap.tap);
        Host.Wait(1.6f);
        Assert.Equal(4, State(room));
        Use(key);
        Tap(door);
        AssertSolved(40);
    }

    /// <summary>
    /// Room 41: shake the cart, push the plank, mend the pick, break the rocks twice, then use the
    /// key.
    /// </summary>
    [Fact]
    public void Room41ShakeTheCartPushThePlankMendThePickBreakTheRocks()
    {
        RoomController room = Room(41);
        GameObject r = room.gameObject;
        Door041ShakePhone cart = Obj("Cart", r).AddComponent<Door041ShakePhone>();
        Scene.Sprite(cart.gameObject, "Cart", "Cart", "LyingCart");
        cart.controller = room;
        PickedItem head = Item("PickHead", r, x: 1);
        cart.plankHead = head.gameObject;
        cart.plank = Btn("Plank", r, x: -1.34f, y: -2.57f);
        // The plank and handle start with colliders off; the pick head and pick start inactive
        // further down.
        cart.plank.GetComponent<Collider>().enabled = false;
        Door041Plank plank = cart.plank.AddComponent<Door041Plank>();
        plank.controller = room;
        plank.pick = Btn("Handle", r, "ClickOnPick", 2);
        plank.pick.GetComponent<Collider>().enabled = false;
        Door041Pick handle = plank.pick.AddComponent<Door041Pick>();
        handle.controller = room;
        PickedItem pick = Item("Pick", r, x: 2);
        handle.pick = pick.gameObject;
        Door041Rock rocks = Btn("Rocks", r, "ClickOnRocks", -3).AddComponent<Door041Rock>();
        rocks.rock1 = Obj("Rock1", r);
        rocks.rock2 = Obj("Rock2", r);
        PickedItem key = Item("Key", r, x: -3);
        key.GetComponent<Collider>().enabled = false;
        rocks.key = key.gameObject;
        GameObject door = Btn("DoorLock", r, "OpenThisDoor", 0, 3);
        door.AddComponent<Door041OpenThisDoor>().controller = room;
        head.gameObject.SetActive(false);
        pick.gameObject.SetActive(false);
        Play(room);
        // A single frame at y = 2 then a zero reading gives state 2.
        Input.acceleration = new Vector3(0, 2, 0);
        Host.Step();
        Input.acceleration = Vector3.zero;
        Assert.Equal(2, State(room));
        // The plank moves left from x -1.34 to -2; after 1.1 s the state is 3.
        Host.Drag(cart.plank, new Vector3(-2, -2.57f, 0));
        Host.Wait(1.1f);
        Assert.Equal(3, State(room));
        Use(head);
        Tap(plank.pick);
        Assert.Equal(5, State(room));
        Use(pick);
        Tap(rocks.gameObject);
        Host.Wait(0.6f);
        // One hit on the rocks is not enough: the key's collider is still off until the second
        // hit.
        Assert.False(key.GetComponent<Collider>().enabled);
        Tap(rocks.gameObject);
        Host.Wait(0.6f);
        Use(key);
        Tap(door);
        AssertSolved(41);
    }

    /// <summary>
    /// Room 42: shake the icicle down, hold it to melt it, then use the key.
    /// </summary>
    [Fact]
    public void Room42ShakeDownTheIcicleAndMeltItForTheKey()
    {
        RoomController room = Room(42);
        GameObject r = room.gameObject;
        Door042ShakePhone icicle = Obj("Icicle", r, 0, 2).AddComponent<Door042ShakePhone>();
        icicle.controller = room;
        icicle.icicleBottom = Btn("IcicleBottom", r, onDown: "IcicleOnDown", onRelease: "IcicleOnUp");
        Scene.Sprite(icicle.icicleBottom, "Icicle", "Icicle", "", "", "", "", "", "MeltingIcicle1", "MeltingIcicle2");
        Door042TapIcicle melt = icicle.icicleBottom.AddComponent<Door042TapIcicle>();
        melt.controller = room;
        PickedItem key = Item("Key", r, x: 2);
        key.GetComponent<Collider>().enabled = false;
        Scene.Sprite(key.gameObject, "Ice", "Ice", "Key");
        melt.key = key.gameObject;
        // The icicle bottom is inactive until the shake.
        icicle.icicleBottom.SetActive(false);
        GameObject door = Btn("DoorLock", r, "OpenThisDoor", 0, 3);
        door.AddComponent<Door042openThisDoor>().controller = room;
        Play(room);
        // One frame at x = 2, then zero and 0.6 s, gives state 2.
        Input.acceleration = new Vector3(2, 0, 0);
        Host.Step();
        Input.acceleration = Vector3.zero;
        Host.Wait(0.6f);
        Assert.Equal(2, State(room));
        // A 2 s hold is expected to set the icicle's sprite id to 6, read through the melt
        // script's object.
        Host.Down(icicle.icicleBottom);
        Host.Wait(2);
        Host.Up();
        Assert.Equal(6, melt.GetComponent<tk2dSprite>().spriteId);
        // A second 1.1 s hold finishes the melt before the key is used.
        Host.Down(icicle.icicleBottom);
        Host.Wait(1.1f);
        Host.Up();
        Use(key);
        Tap(door);
        AssertSolved(42);
    }
}
