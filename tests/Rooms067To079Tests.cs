/*
 * Runs rooms 67 to 79 as scripted play-throughs, one test per room. Each test builds the room's
 * objects under its RoomController and wires the door components' fields by hand. It then calls
 * Play and drives taps, drags, holds, item use and simulated tilt through Host, checking the room
 * state between steps. Every test finishes its wiring before Play. Each test asserts the room
 * solved at the end, and rooms 70 and 74 first show that a wrong attempt leaves the door shut.
 */
using UnityEngine;
using Xunit;

public class Rooms067To079Tests : GameTest
{
    [Fact]
    public void Room67ScareTheParrotAimTheCannonLoadAndFire()
    {
        RoomController room = Room(67);
        GameObject r = room.gameObject;
        PickedItem ball = Item("Ball", r, x: 3), matchBox = Item("MatchBox", r, x: 2), key = Item("Key", r, x: -1, y: 2);
        // The matchbox, the key and (below) the cannon start with colliders off. The test never
        // taps any of them before the puzzle has moved on.
        matchBox.GetComponent<Collider>().enabled = key.GetComponent<Collider>().enabled = false;
        GameObject cannon = Btn("Cannon", r, "ClickOnCannon", 0, -1);
        cannon.GetComponent<Collider>().enabled = false;
        cannon.AddComponent<Door067Cannon>().controller = room;
        // Door067CannonFire shares the cannon object with Door067Cannon and starts disabled. Both
        // get the same room controller, so they coordinate only through the room state.
        Door067CannonFire fire = cannon.AddComponent<Door067CannonFire>();
        fire.enabled = false;
        fire.controller = room;
        fire.ball = Obj("Cannonball", r);
        fire.feather = Obj("Feather", r, 0, 2);
        fire.key = key.gameObject;
        fire.matchbox = matchBox.gameObject;
        Door067Perrot parrot = Btn("Parrot", r, "PerrotFly", -1, 2).AddComponent<Door067Perrot>();
        parrot.controller = room;
        // The parrot component points at its own GameObject as perrot, so the sprite registered
        // next is the one it switches.
        parrot.perrot = parrot.gameObject;
        Scene.Sprite(parrot.perrot, "Perrot", "Perrot", "PerrotFly");
        parrot.key = key.gameObject;
        parrot.cannon = cannon;
        Btn("DoorLock", r, "OpenThisDoor", -3, 3).AddComponent<Door067OpenThisDoor>().controller = room;
        Play(room);
        Tap(parrot.gameObject);
        // The state check runs only after more than a second of simulated time, so the parrot's
        // reaction must finish within that wait, before the ball is used.
        Host.Wait(1.1f);
        Assert.Equal(2, State(room));
        Use(ball);
        Tap(cannon);
        // Tapping the cannon with the ball selected still leaves an item active. The state change
        // comes from the drag that follows, not from this tap.
        Assert.NotNull(gameManager.GetInventoryController().GetActiveItem());
        // Dragging the cannon half a unit up and waiting 0.6 s moves the state from 2 to 3. The
        // next plain tap then gives 4.
        Host.Drag(cannon, new Vector3(0, 0.5f, 0));
        Host.Wait(0.6f);
        Assert.Equal(3, State(room));
        Tap(cannon);
        Assert.Equal(4, State(room));
        Use(matchBox);
        Tap(cannon);
        // Lighting with the matchbox needs just over four seconds of simulated time before state
        // 6, so the assertion sits after the full wait.
        Host.Wait(4.1f);
        Assert.Equal(6, State(room));
        Use(key);
        // The lock is found by name because the chained call that created it kept no reference.
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(67);
    }

    [Fact]
    public void Room68FillTheGeneratorPullItThreeTimesThrowTheLever()
    {
        RoomController room = Room(68);
        GameObject r = room.gameObject;
        PickedItem gas = Item("Gas", r, x: 3);
        // The generator is wired for both a click message and a press-down message, so it can
        // react to the tap and to the rub gesture on the same object.
        Door068Generator generator = Btn("Generator", r, "ClickOnGenerator", onDown: "OnDownButton").AddComponent<Door068Generator>();
        generator.controller = room;
        generator.gameObject.AddComponent<Animator>().enabled = false;
        Door068Lever lever = Btn("Lever", r, "OnClick", 2, 2).AddComponent<Door068Lever>();
        lever.GetComponent<Collider>().enabled = false;
        lever.controller = room;
        lever.display = Obj("Display", r);
        lever.glow = Obj("Glow", r);
        generator.lever = lever.gameObject;
        Play(room);
        // Rubbing before the gas is poured must leave the counter i at zero. Pulls only count once
        // the generator has been filled.
        Rub(generator.gameObject, 3);
        Assert.Equal(0, generator.i);
        Use(gas);
        Tap(generator.gameObject);
        Assert.Equal(4, State(room));
        // Three Rub calls, each passed 3, take the room from state 4 to 5. The lever collider, off
        // at the start, must be usable by the tap after them.
        for (int pull = 0; pull < 3; pull++) Rub(generator.gameObject, 3);
        Assert.Equal(5, State(room));
        Tap(lever.gameObject);
        // The solved check waits a little over two seconds after the lever tap.
        Host.Wait(2.1f);
        AssertSolved(68);
    }

    [Fact]
    public void Room69AnyCodeBreaksTheWindowTheBandageBecomesAKnife()
    {
        RoomController room = Room(69);
        GameObject r = room.gameObject;
        // The keyboard handler lives on the room object itself. It holds the window, the glass and
        // the bandage, and all three start inactive (set below).
        Door069KeyboardEventsHandler handler = r.AddComponent<Door069KeyboardEventsHandler>();
        handler.controller = room;
        handler.keyboardController = Keypad(r, "69");
        handler.window = Obj("Window", r);
        PickedItem bandage = Item("Bandage", r, x: 3);
        // The bandage gets a second frame named Knife. The name assertion after the glass step
        // checks that the swap happened.
        Scene.Sprite(bandage.gameObject, "Bandage", "Bandage", "Knife");
        handler.bandage = bandage.gameObject;
        handler.glass = Btn("Glass", r, "ClickGlass", -2, 2);
        Door069Knife glass = handler.glass.AddComponent<Door069Knife>();
        glass.controller = room;
        glass.bandage = bandage.gameObject;
        // All three start hidden. The test later uses the bandage and taps the glass, so the code
        // entry must bring them back.
        foreach (GameObject hidden in new[] { handler.window, handler.glass, bandage.gameObject }) hidden.SetActive(false);
        GameObject tap = Btn("Tap", r, x: -3);
        Scene.Sprite(tap, "Tap", "Tap", "BrokenTap");
        Door069KeyboardButton button = tap.AddComponent<Door069KeyboardButton>();
        button.keyboardController = handler.keyboardController;
        button.controller = room;
        Play(room);
        Tap(tap);
        // One frame runs between opening the keypad and typing, so the keyboard is up before the
        // digits arrive.
        Host.Step();
        // The keypad is made with 69, yet entering 7 still reaches state 2 and closes the
        // keyboard. The handler accepts this input regardless of the configured code.
        Enter(handler.keyboardController, "7");
        Host.Step();
        Assert.Equal(2, State(room));
        Assert.False(handler.keyboardController.keyboard.activeSelf);
        Tap(tap);
        Use(bandage);
        Tap(handler.glass);
        // Using the bandage on the glass renames the picked item itself, so the same PickedItem
        // reference is now the knife.
        Assert.Equal("Knife", bandage.name);
        Tap(bandage.gameObject);
        // Tapping the knife object returns the state to 1. After that, one more tap on the tap and
        // a wait finish the room.
        Assert.Equal(1, State(room));
        Tap(tap);
        Host.Wait(1.1f);
        AssertSolved(69);
    }

    [Fact]
    public void Room70EnterTheCode()
    {
        RoomController room = Room(70);
        Door070KeyboardEventsHandler handler = room.gameObject.AddComponent<Door070KeyboardEventsHandler>();
        GameObject button = Btn("KeypadButton", room.gameObject);
        Door070KeyboardButton keypadButton = button.AddComponent<Door070KeyboardButton>();
        keypadButton.controller = room;
        keypadButton.keyboardController = handler.keyboardController = Keypad(room.gameObject, "70");
        Play(room);
        Tap(button);
        Host.Step();
        Enter(handler.keyboardController, "71");
        // A wrong code leaves the door shut. The right code entered afterwards still solves it, so
        // a failed attempt does not lock out the keypad.
        AssertShut(70);
        Enter(handler.keyboardController, "70");
        AssertSolved(70);
    }

    [Fact]
    public void Room71CutTheRopesTiltForTheKey()
    {
        RoomController room = Room(71);
        GameObject r = room.gameObject;
        PickedItem knife = Item("Knife", r, x: 3);
        Door071Controller controller = Btn("DoorLock", r, "OpenThisDoor", 0, 3).AddComponent<Door071Controller>();
        controller.controller = room;
        // Both ropes report to the same Door071Controller. Only the first rope is handed to the
        // two tilt components, so they watch that rope.
        Door071Knife[] ropes = new Door071Knife[2];
        for (int i = 0; i < 2; i++)
        {
            ropes[i] = Btn("Rope" + i, r, "CutRopes", i * 2 - 1).AddComponent<Door071Knife>();
            Scene.Sprite(ropes[i].gameObject, "Ropes", "Ropes", "RopesDown");
            ropes[i].controller = room;
            ropes[i].doorController = controller;
        }
        controller.ropes1 = ropes[0];
        controller.ropes2 = ropes[1];
        Obj("Shelf", r).AddComponent<Door071Tilt>().ropes = ropes[0];
        Door071TiltRight tilt = Obj("Hook", r).AddComponent<Door071TiltRight>();
        tilt.roomController = room;
        tilt.ropes = ropes[0];
        PickedItem key = Item("Key", r, x: -3);
        tilt.key = key.gameObject;
        key.gameObject.SetActive(false);
        Play(room);
        // Tilting left for two seconds while the ropes are intact must not reveal the key. The
        // tilt is tied to the rope state, not only to the accelerometer.
        Input.acceleration = new Vector3(-1, 0, 0);
        Host.Wait(2);
        Assert.False(key.gameObject.activeSelf);
        // Acceleration is a static input, so it is reset before the knife steps to keep the tilt
        // from acting during them.
        Input.acceleration = Vector3.zero;
        Use(knife);
        Tap(ropes[0].gameObject);
        Assert.Equal(2, State(room));
        // Tapping the knife between the two cuts moves the state from 2 to 4, before the second
        // rope is cut.
        Tap(knife.gameObject);
        Assert.Equal(4, State(room));
        Tap(ropes[1].gameObject);
        Assert.Equal(5, State(room));
        // Unity overloads == so that a destroyed object compares equal to null. This checks that
        // cutting the second rope destroyed the knife.
        Assert.True(knife == null);
        Input.acceleration = new Vector3(-1, 0, 0);
        // The same left tilt as before now gives state 6, because both ropes are cut.
        Host.Wait(2.1f);
        Assert.Equal(6, State(room));
        Use(key);
        Tap(controller.gameObject);
        AssertSolved(71);
    }

    [Fact]
    public void Room72BreakTheClockGlassPullTheWeightCatchTheKeyFromTheBird()
    {
        RoomController room = Room(72);
        GameObject r = room.gameObject;
        PickedItem candleStick = Item("CandleStick", r, x: 3);
        Door072Glass glass = Btn("ClockGlass", r, "ClickGlass", 0, 2).AddComponent<Door072Glass>();
        Scene.Sprite(glass.gameObject, "GlassClock", "GlassClock", "BrokenGlassClock");
        glass.controller = room;
        // The floor glass starts inactive and is held by the clock glass component, so breaking
        // the glass is what can show it.
        glass.florGlass = Obj("FloorGlass", r);
        glass.florGlass.SetActive(false);
        Door072Weight weight = Btn("Weight", r, x: -0.07f, y: 0.5f).AddComponent<Door072Weight>();
        weight.GetComponent<Collider>().enabled = false;
        glass.weight = weight.gameObject;
        weight.controller = room;
        weight.weight2 = Obj("Weight2", r);
        weight.minArrow = Obj("MinuteHand", r);
        weight.hourArrow = Obj("HourHand", r);
        weight.bird = Obj("Bird", r, 1.55f);
        weight.keyWrapper = Obj("KeyWrapper", r, 2, 1);
        PickedItem key = Item("Key", weight.keyWrapper);
        // The key's wrapper is turned 90 degrees about z, and the key's collider is off. The key
        // cannot be taken until the bird sequence brings it round.
        weight.keyWrapper.transform.localEulerAngles = new Vector3(0, 0, 90);
        key.GetComponent<Collider>().enabled = false;
        weight.key = key.gameObject;
        Btn("DoorLock", r, "OpenThisDoor", -3, 3).AddComponent<Door072OpenThisDoor>().controller = room;
        Play(room);
        Use(candleStick);
        Tap(glass.gameObject);
        Assert.Equal(4, State(room));
        // The first pull is not followed by catching the key. The state goes to 5 after about five
        // seconds and falls back to 4 about 1.6 s later, so the weight can be pulled again.
        Host.Drag(weight.gameObject, new Vector3(-0.07f, -1, 0));
        Host.Wait(5.1f);
        Assert.Equal(5, State(room));
        Host.Wait(1.6f);

        Assert.Equal(4, State(room));
        Host.Wait(0.6f);
        Host.Drag(weight.gameObject, new Vector3(-0.07f, -1, 0));
        Host.Wait(5.1f);
        // On the second pull the key is tapped while in reach, which ends at state 2.
        Tap(key.gameObject);
        Host.Wait(1.6f);
        Assert.Equal(2, State(room));
        // Tapping the key's current parent comes before the lock tap, and the room is then
        // expected solved.
        Tap(key.transform.parent.gameObject);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(72);
    }

    [Fact]
    public void Room73BuildTheBonfireRubItAlightCarryTheFlameToTheTorch()
    {
        RoomController room = Room(73);
        GameObject r = room.gameObject;
        string[] names = { "Wood1Item", "Wood2Item", "Wood3Item", "DryGrassItem", "Stick1Item", "Stick2Item" };
        // Each item's x is its index in names minus 3. For example, Wood1Item sits at x = -3 and
        // Stick2Item at x = 2, all at y = 3.
        PickedItem[] pieces = System.Array.ConvertAll(names, name => Item(name, r, x: System.Array.IndexOf(names, name) - 3, y: 3));
        GameObject bonfireObject = Btn("Bonfire", r, "MakeBonfire", onDown: "OnDownButton");
        Door073Bonfire bonfire = bonfireObject.AddComponent<Door073Bonfire>();
        bonfire.controller = room;
        // Only the first five names get a placed counterpart. Stick2Item, the sixth, is kept for
        // rubbing and is never placed.
        bonfire.items = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            bonfire.items[i] = Obj("Piece" + i, r);
            bonfire.items[i].AddComponent<Collider>().enabled = false;
            bonfire.items[i].SetActive(false);
        }
        bonfire.wood1 = bonfire.items[0];
        bonfire.wood2 = bonfire.items[1];
        bonfire.wood3 = bonfire.items[2];
        bonfire.dryGrass = bonfire.items[3];
        bonfire.stick1 = bonfire.items[4];
        PickedItem torchItem = Item("TorchItem", r, x: 3);
        torchItem.GetComponent<Collider>().enabled = false;
        bonfire.torchFlameItem = Obj("TorchFlame", torchItem.gameObject);
        bonfire.torchFlameItem.SetActive(false);
        // Door073MakeFire shares the bonfire object, so the same rub gestures reach both
        // components. It reads the placed pieces through bonfireController.
        Door073MakeFire fire = bonfireObject.AddComponent<Door073MakeFire>();
        fire.controller = room;
        fire.bonfireController = bonfire;
        fire.torchItem = torchItem.gameObject;
        fire.flame = Obj("Flame", r);
        // The fire flame starts at zero scale, and the wall torch's renderer and collider start
        // off.
        fire.flame.transform.localScale = Vector3.zero;
        bonfire.torch = Btn("WallTorch", r, "ClickTorch", -3, 2);
        bonfire.torch.GetComponent<Collider>().enabled = false;
        bonfire.torch.AddComponent<Renderer>().enabled = false;
        Door073Torch torch = bonfire.torch.AddComponent<Door073Torch>();
        torch.controller = room;
        torch.torchFlame = bonfire.torchFlameItem;
        torch.flame = Obj("TorchFire", r);
        torch.darkness = Obj("Darkness", r);
        torch.button = Btn("Button", r, "OpenThisDoor", 3, 3);
        torch.button.GetComponent<Collider>().enabled = false;
        torch.button.AddComponent<Door073OpenThisDoor>().controller = room;
        torch.flame.SetActive(false);
        Play(room);
        Use(pieces[5]);
        // Rubbing with the stick before any wood is placed must not enable the torch item's
        // collider, so lighting is gated on the finished bonfire.
        Rub(bonfireObject, 55);
        Assert.False(torchItem.GetComponent<Collider>().enabled);
        // The pieces are placed in names order (three woods, dry grass, first stick), which
        // together bring the room to state 8.
        for (int i = 0; i < 5; i++)
        {
            Use(pieces[i]);
            Tap(bonfireObject);
        }
        Assert.Equal(8, State(room));
        Tap(pieces[5].transform.parent.gameObject);
        // After the stick is reselected through its parent, rubbing 55 times on the full bonfire
        // gives state 10.
        Rub(bonfireObject, 55);
        Assert.Equal(10, State(room));
        Use(torchItem);
        // Dipping the torch item into the fire drops the state to 2. The torch is then reselected
        // and carried to the wall torch, which reaches state 11.
        Tap(bonfireObject);
        Assert.Equal(2, State(room));
        Tap(torchItem.transform.parent.gameObject);
        Tap(bonfire.torch);
        Host.Wait(0.6f);
        Assert.Equal(11, State(room));
        Tap(torch.button);
        AssertSolved(73);
    }

    [Fact]
    public void Room74LetGoAsTheGuillotineFallsForTheKey()
    {
        RoomController room = Room(74);
        GameObject r = room.gameObject;
        Door074Giliotin guillotine = Btn("HoldButton", r, onDown: "OnDown", onRelease: "OnRelease").AddComponent<Door074Giliotin>();
        guillotine.controller = room;
        // The blade starts at y = 2.8. The frame loop below uses that height to detect the moment
        // it starts to fall.
        guillotine.blade = Obj("Blade", r, 0, 2.8f);
        guillotine.blood = Obj("Blood", r);
        Scene.Sprite(guillotine.blood, "Blood", "Blood");
        guillotine.blood.SetActive(false);
        guillotine.text = Obj("Text", r);
        Scene.Sprite(guillotine.text, "LetsPlay", "LetsPlay", "TooFast", "YouLose");
        guillotine.hook = Obj("Hook", r);
        guillotine.keyWrapper = Obj("KeyWrapper", r);
        PickedItem key = Item("Key", r, x: 3);
        key.GetComponent<Collider>().enabled = false;
        guillotine.key = key.gameObject;
        Door074Button lockButton = Btn("Lock", r, "ClickButton", -3).AddComponent<Door074Button>();
        lockButton.controller = room;
        lockButton.open = Obj("Open", r);
        lockButton.closed = Obj("Closed", r);
        lockButton.open.SetActive(false);
        // Random is seeded so the guillotine's timing is repeatable. With seed 74, timeToDo is 1
        // after holding for half a second.
        Random.InitState(74);
        Play(room);
        Tap(guillotine.gameObject);
        // Right after the first tap the text shows sprite index 1. The test checks this before
        // holding the button.
        Assert.Equal(1, guillotine.text.GetComponent<tk2dSprite>().spriteId);
        Host.Down(guillotine.gameObject);
        Host.Wait(0.5f);
        Assert.Equal(1, guillotine.timeToDo);
        // Steps one frame at a time, capped at 3000 frames, until the blade drops below its start
        // height, then releases. Letting go at that moment leads to state 2 and frees the key.
        for (int frame = 0; frame < 3000 && guillotine.blade.transform.localPosition.y >= 2.8f; frame++) Host.Step();
        Host.Up();
        Host.Wait(1.5f);
        Assert.Equal(2, State(room));
        Use(key);
        Tap(lockButton.gameObject);
        // The first tap on the lock with the key leaves the door shut. A second tap solves it.
        AssertShut(74);
        Tap(lockButton.gameObject);
        AssertSolved(74);
    }

    [Fact]
    public void Room75PullTheHandleSurviveTheGhostEnterTheCode()
    {
        RoomController room = Room(75);
        GameObject r = room.gameObject;
        Door075Handle handle = Btn("Handle", r, "ClickHandle", 2).AddComponent<Door075Handle>();
        handle.controller = room;
        // One Animator is shared by the handle and Door075Light, so the handle's State integer and
        // the light effects read the same controller.
        handle.animator = handle.gameObject.AddComponent<Animator>();
        Door075KeyboardEventsHandler handler = r.AddComponent<Door075KeyboardEventsHandler>();
        handler.keyboardController = Keypad(r, "75");
        handle.key = Btn("KeypadButton", r, x: -2);
        Door075KeyboardButton keypadButton = handle.key.AddComponent<Door075KeyboardButton>();
        keypadButton.keyboardController = handler.keyboardController;
        keypadButton.controller = room;
        Door075Light light = handle.gameObject.AddComponent<Door075Light>();
        light.animator = handle.animator;
        light.dark = Obj("Dark", r);
        // The darkness and the ghost sprites start fully transparent, and the ghost objects start
        // inactive (below).
        Scene.Sprite(light.dark, "Dark", "Dark").color = new Color(1, 1, 1, 0);
        light.ghostFull = Obj("GhostFull", r);
        light.ghost = Obj("Ghost", r);
        Scene.Sprite(light.ghost, "Ghost", "Ghost").color = new Color(1, 1, 1, 0);
        Door075Ghost ghost = light.ghost.AddComponent<Door075Ghost>();
        ghost.controller = room;
        ghost.handle = handle.gameObject;
        ghost.key = handle.key;
        ghost.ghostWrapper = Obj("GhostWrapper", r);
        ghost.foot = Scene.Sprite(Obj("Foot", r), "Foot", "Foot");
        light.ghostFull.SetActive(false);
        light.ghost.SetActive(false);
        Play(room);
        Tap(handle.gameObject);
        Assert.Equal(1, handle.animator.GetInteger("State"));
        // Before the ghost sequence, Host.Tap on the keypad button reports false, so it cannot be
        // opened yet.
        Assert.False(Host.Tap(handle.key));
        // SendMessage reaches every component on the handle object, including Door075Light, which
        // receives Glimmer directly here instead of through a tap.
        handle.gameObject.SendMessage("Glimmer");
        Host.Wait(20);
        // Over 20 simulated seconds the laughter clip must have been played exactly three times
        // before the keypad is tried again.
        Assert.Equal(3, AudioSource.played.FindAll(clip => clip == "sndLaughter").Count);
        Tap(handle.key);
        Host.Step();
        Enter(handler.keyboardController, "75");
        AssertSolved(75);
    }

    [Fact]
    public void Room76WindTheClockForTheAxeChopTheHole()
    {
        RoomController room = Room(76);
        GameObject r = room.gameObject;
        PickedItem axe = Item("Axe", r, x: 3), key = Item("Key", r, x: -3);
        axe.GetComponent<Collider>().enabled = false;
        Door076Arrow arrow = Btn("Arrow", r, onDown: "OnDownClock", onRelease: "OnUpClock").AddComponent<Door076Arrow>();
        arrow.controller = room;
        arrow.axe = axe.gameObject;
        arrow._light = Obj("Light", r);
        Scene.Sprite(arrow._light, "Light", "Light").color = new Color(1, 1, 1, 0);
        Door076Axe hole = Btn("Hole", r, "HitHole", -2).AddComponent<Door076Axe>();
        hole.gameObject.AddComponent<Renderer>().enabled = false;
        hole.key = key.gameObject;
        key.gameObject.SetActive(false);
        Btn("DoorLock", r, "OpenThisDoor", 0, 3).AddComponent<Door076OpenThisDoor>().controller = room;
        Play(room);
        // Holding the clock hand for 200 frames and releasing leaves arrowPosZ at 200 ten frames
        // later, so release keeps the wound position instead of resetting it.
        Host.Down(arrow.gameObject);
        Host.Step(200);
        Host.Up();
        Host.Step(10);
        Assert.Equal(200, arrow.arrowPosZ);
        // A second hold of 165 frames reaches state 2 while still pressed. The release comes only
        // after that check.
        Host.Down(arrow.gameObject);
        Host.Step(165);
        Assert.Equal(2, State(room));
        Host.Up();
        Use(axe);
        Tap(hole.gameObject);
        Use(key);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(76);
    }

    [Fact]
    public void Room77EnterTheCode()
    {
        RoomController room = Room(77);
        Door077KeyboardEventsHandler handler = room.gameObject.AddComponent<Door077KeyboardEventsHandler>();
        GameObject button = Btn("KeypadButton", room.gameObject);
        Door077KeyboardButton keypadButton = button.AddComponent<Door077KeyboardButton>();
        keypadButton.controller = room;
        keypadButton.keyboardController = handler.keyboardController = Keypad(room.gameObject, "77");
        Play(room);
        Tap(button);
        Host.Step();
        Enter(handler.keyboardController, "77");
        AssertSolved(77);
        // Once solved, tapping the keypad button no longer opens the keyboard.
        Tap(button);
        Assert.False(handler.keyboardController.keyboard.activeSelf);
    }

    [Fact]
    public void Room78HangTheBucketFillItWithRocksPressTheButton()
    {
        RoomController room = Room(78);
        GameObject r = room.gameObject;
        GameObject bucket = Btn("Bucket", r, x: -2, y: -3.4f, onDown: "OnDown", onRelease: "OnRelease");
        bucket.AddComponent<tk2dUIDragItem>();
        bucket.AddComponent<Door078Bucket>().shadow = Obj("BucketShadow", r);
        Door078Hook hook = Obj("Hook", r, 0, 1).AddComponent<Door078Hook>();
        hook.bucket = bucket;
        Door078Mechanism mechanism = r.AddComponent<Door078Mechanism>();
        mechanism.hook = Obj("Pulley", r);
        mechanism.wheel1 = Obj("Wheel1", r);
        mechanism.wheel2 = Obj("Wheel2", r);
        mechanism.weight = Obj("Weight", r);
        mechanism.rope = Obj("Rope", r);
        mechanism.btn = Btn("Button", r, "OpenThisDoor", 3, 3);
        mechanism.btn.AddComponent<Door078OpenThisDoor>().controller = room;
        mechanism.btn.SetActive(false);
        GameObject[] rocks = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            rocks[i] = Btn("Rock" + i, r, x: i + 1, y: -3.4f, onDown: "OnDown", onRelease: "OnRelease");
            rocks[i].AddComponent<tk2dUIDragItem>();
            Door078Rocks rock = rocks[i].AddComponent<Door078Rocks>();
            // The rocks' drop height equals their starting y of -3.4, the same floor line as the
            // bucket.
            rock.dropPositoin = -3.4f;
            rock.bucket = bucket;
            rock.stone = Obj("Stone" + i, r);
            rock.stone.SetActive(false);
            rock.mechanismController = mechanism;
            rock.hookController = hook;
        }
        Play(room);
        // Dropping a rock onto the bucket while it is still on the floor leaves the rock active,
        // so rocks count only once the bucket hangs.
        Host.Drag(rocks[0], new Vector3(-2, -3.4f, 0));
        Host.Wait(1);
        Assert.True(rocks[0].activeSelf);
        // A bucket dragged somewhere other than the hook returns to y = -3.4 within 1.6 s. That
        // check is compared to three decimals because the return is gradual.
        Host.Drag(bucket, new Vector3(-1, 1, 0));
        Host.Wait(1.6f);
        Assert.Equal(-3.4f, bucket.transform.localPosition.y, 3);
        // Dropped on the hook at (0, 0.5), the bucket snaps to y = -1.7 immediately, with no wait.
        Host.Drag(bucket, new Vector3(0, 0.5f, 0));
        Assert.Equal(-1.7f, bucket.transform.localPosition.y);
        // All three rocks go to the hanging bucket's height. The button, inactive at the start, is
        // then tapped to solve the room.
        foreach (GameObject rock in rocks) Host.Drag(rock, new Vector3(0, -1.7f, 0));
        Host.Wait(0.6f);
        Tap(mechanism.btn);
        AssertSolved(78);
    }

    [Fact]
    public void Room79InflateTheBalloonCarryItToTheChildPullTheLever()
    {
        RoomController room = Room(79);
        GameObject r = room.gameObject;
        PickedItem balloonItem = Item("BlueBallon", r, x: 3);
        GameObject balloon = Btn("Blue", r, "InflatingBall", -2, onDown: "OnDown", onRelease: "OnRelease");
        balloon.AddComponent<Renderer>().enabled = false;
        // The balloon starts at one tenth of its size, with its renderer and drag item off.
        // Inflation and dragging are enabled later in the sequence.
        Scene.Sprite(balloon, "Blue", "Blue").scale = new Vector3(0.1f, 0.1f, 1);
        balloon.AddComponent<tk2dUIDragItem>().enabled = false;
        balloon.AddComponent<Door079Ballon>().controller = room;
        Door079Children child = Obj("Child", r, 2, 2).AddComponent<Door079Children>();
        Scene.Sprite(child.gameObject, "Child", "Child");
        child.controller = room;
        child.ball = balloon;
        child.shadow = Obj("ChildShadow", r);
        // The child starts with state 7 set directly on its component.
        child.state = 7;
        Btn("Lever", r, "OpenThisDoor", 3, 3).AddComponent<Door079Lever>().controller = room;
        Play(room);
        Use(balloonItem);
        Tap(balloon);
        // Holding for 50 frames and releasing gives state 3. Holding again for 95 frames gives
        // state 4, while the pointer is still down.
        Host.Down(balloon);
        Host.Step(50);
        Host.Up();
        Host.Step();
        Assert.Equal(3, State(room));
        Host.Down(balloon);
        Host.Step(95);
        Assert.Equal(4, State(room));
        // Moves the held pointer in ten equal steps from (-1.6, 0.2) to (2, 2), the child's
        // position. For example, step 10 gives (-2 + 4, 2).
        for (int i = 1; i <= 10; i++)
        {
            Host.Move(new Vector3(-2 + 0.4f * i, 0.2f * i, 0));
            Host.Step();
        }
        Host.Up();
        Host.Wait(0.6f);
        // Releasing over the child reaches state 7 and deactivates the child object, so the lever
        // can finish the room.
        Assert.Equal(7, State(room));
        Assert.False(child.gameObject.activeSelf);
        Tap(GameObject.Find("Lever"));
        Host.Wait(0.6f);
        AssertSolved(79);
    }
}
