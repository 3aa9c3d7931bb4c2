/*
 * Drives rooms 43 to 54 through their puzzles in the same way. Each test builds objects with the
 * GameTest helpers, wires the door scripts and calls Play, then uses taps, drags, swipes, rubs,
 * held presses, accelerometer readings and timed waits, checking State(room) along the way. Later
 * objects start inactive or without colliders, and several taps made too early are checked to do
 * nothing: AssertShut, an empty inventory or a TapAt that returns false. Some tests also check the
 * sounds played, by name, through AudioSource.played.
 */
using UnityEngine;
using Xunit;

public class Rooms043To054Tests : GameTest
{
    /// <summary>
    /// Room 43: tapping the hint shows an animation, then a run of swipes in the right order solves
    /// the room.
    /// </summary>
    [Fact]
    public void Room43SwipeTheCode()
    {
        RoomController room = Room(43);
        Door043Hint hint = Btn("Hint", room.gameObject, "PlayAnimation", 3, 3).AddComponent<Door043Hint>();
        hint.controller = room;
        hint.animator = hint.gameObject.AddComponent<Animator>();
        // The swipes are checked against validValue, and currentValue starts empty; dragDistance
        // is set to 50.
        hint.validValue = "314";
        hint.currentValue = "";
        hint.dragDistance = 50;
        Play(room);
        Tap(hint.gameObject);
        // Tapping the hint is expected to put layer 0 of the animator in the Hint1 state.
        Assert.True(hint.animator.GetCurrentAnimatorStateInfo(0).IsName("Hint1"));
        Swipe(Vector3.zero, new Vector3(0, 1, 0));
        Assert.Equal(1, State(room));
        // An up swipe then a right swipe is wrong: currentValue is cleared and sndDz plays.
        Swipe(Vector3.zero, new Vector3(1, 0, 0));
        Assert.Equal("", hint.currentValue);
        Assert.Contains("sndDz", AudioSource.played);
        // Up, down, then a right swipe with a small upward part (0.2) solves the room, so the
        // slant still counts.
        Swipe(Vector3.zero, new Vector3(0, 1, 0));
        Swipe(Vector3.zero, new Vector3(0, -1, 0));
        Swipe(Vector3.zero, new Vector3(1, 0.2f, 0));
        AssertSolved(43);
        // The hint object is hidden after solving.
        Assert.False(hint.gameObject.activeSelf);
    }

    /// <summary>
    /// Room 44: use the scroll, swipe it open, then press the buttons in code order.
    /// </summary>
    [Fact]
    public void Room44OpenTheScrollAndPressItsCode()
    {
        RoomController room = Room(44);
        GameObject r = room.gameObject;
        PickedItem scroll = Item("Scroll", r, x: 3);
        GameObject half = Btn("HalfScroll", r, "ShowHalfScroll");
        // The half scroll's renderer starts disabled.
        half.AddComponent<Renderer>().enabled = false;
        Door044HalfScroll halfScroll = half.AddComponent<Door044HalfScroll>();
        halfScroll.controller = room;
        halfScroll.swipePart = Btn("SwipePart", r, x: -1.85f, y: 1.4f);
        Door044SwipeScroll swipe = halfScroll.swipePart.AddComponent<Door044SwipeScroll>();
        swipe.controller = room;
        swipe.scroll = half;
        Scene.Sprite(half, "HalfScroll", "HalfScroll", "OpenScroll");
        Door044Controller controller = r.AddComponent<Door044Controller>();
        controller.controller = room;
        controller.validValue = "21";
        // The controller and the swipe script share one button array.
        controller.buttons = swipe.buttons = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            controller.buttons[i] = Btn("Button" + i, r, x: i, y: -2, onDown: "DownButton", onRelease: "ReleaseButton");
            controller.buttons[i].GetComponent<Collider>().enabled = false;
            Scene.Sprite(controller.buttons[i], "Up", "Up", "Down");
            Door044Button button = controller.buttons[i].AddComponent<Door044Button>();
            button.nameSprite = "Down";
            // The buttons carry the values "0", "1" and "2" by index, so "21" means button 2 and
            // then button 1.
            button.value = i.ToString();
            button.doorController = controller;
        }
        // The crow is only checked for playing sndCrow.
        Btn("Crow", r, "Click", -3).AddComponent<Door044Crow>();
        halfScroll.swipePart.SetActive(false);
        Play(room);
        Tap(GameObject.Find("Crow"));
        Assert.Contains("sndCrow", AudioSource.played);
        Use(scroll);
        Tap(half);
        // Using the scroll on the half scroll gives state 9.
        Assert.Equal(9, State(room));
        // Dragging the swipe part from y 1.4 to 1 gives state 2.
        Host.Drag(halfScroll.swipePart, new Vector3(-1.85f, 1, 0));
        Assert.Equal(2, State(room));
        // Button 1 alone is wrong: sndDz plays and the room stays shut.
        Tap(controller.buttons[1]);
        Assert.Contains("sndDz", AudioSource.played);
        AssertShut(44);
        Tap(controller.buttons[2]);
        Tap(controller.buttons[1]);
        AssertSolved(44);
    }

    /// <summary>
    /// Room 45: split the wood, load and light the oven, work the valve, then enter the code.
    /// </summary>
    [Fact]
    public void Room45SplitTheWoodLightTheOvenTurnTheValveEnterTheCode()
    {
        RoomController room = Room(45);
        GameObject r = room.gameObject;
        Door045Controller controller = r.AddComponent<Door045Controller>();
        controller.beggar = Obj("Beggar", r).AddComponent<Animator>();
        // The help girl starts hidden; the assertions below expect her to show 1.1 s after an
        // early keypad tap.
        TutorialHelpGirlActivator helpGirl = controller.beggar.gameObject.AddComponent<TutorialHelpGirlActivator>();
        helpGirl.helpGirl = Obj("HelpGirl", r);
        helpGirl.helpGirl.SetActive(false);
        PickedItem fullWood = Item("FullWoodItem", r, x: 1), axe = Item("Axe", r, x: 2), left = Item("LeftHalfWood", r, x: 3);
        PickedItem right = Item("RightHalfWood", r, x: 4), matchBox = Item("MatchBox", r, x: 5);
        // Only the full wood item starts with a collider.
        foreach (PickedItem item in new[] { axe, left, right, matchBox }) item.GetComponent<Collider>().enabled = false;
        Door045Wood wood = Btn("Wood", r, "ClickWoodWrapper", -1).AddComponent<Door045Wood>();
        wood.controller = room;
        wood.leftWood = left.gameObject;
        wood.rightWood = right.gameObject;
        wood.axe = axe.gameObject;
        wood.leftWoodWrapper = Obj("LeftWrapper", r);
        wood.rightWoodWrapper = Obj("RightWrapper", r);
        Door045Oven oven = Btn("Oven", r, "Oven", -2).AddComponent<Door045Oven>();
        oven.controller = room;
        oven.leftWood = Obj("OvenLeft", r);
        oven.rightWood = Obj("OvenRight", r);
        oven.fire = Obj("Fire", r);
        oven.particles = Obj("Steam", r);
        oven.matchBox = matchBox.gameObject;
        oven.rightWoodItem = right.gameObject;
        oven.valve = Btn("Valve", r, x: -3, onDown: "ValveDown", onRelease: "ValveUp");
        oven.valve.GetComponent<Collider>().enabled = false;
        Door045Valve valve = oven.valve.AddComponent<Door045Valve>();
        valve.controller = room;
        // The valve controls the steam and fire particle systems; the test checks the first one
        // stops.
        valve.particles = new[] { oven.particles.AddComponent<ParticleSystem>(), oven.fire.AddComponent<ParticleSystem>() };
        valve.barometrs = new[] { Obj("Barometer", r).AddComponent<Door045Baromert>() };
        controller.keyboard = Btn("KeypadButton", r, "Clicked", 3, 3);
        // The valve's valve field is the keypad button script, shared with the controller's
        // keypad.
        valve.valve = controller.keyboard.AddComponent<Door045KeyboardButton>();
        valve.valve.controller = room;
        valve.valve.keyboardController = controller.keyboardController = Keypad(r, "45");
        // The wood halves, the oven's wood, the fire and the steam start inactive.
        foreach (GameObject hidden in new[] { left.gameObject, right.gameObject, oven.leftWood, oven.rightWood, oven.fire, oven.particles }) hidden.SetActive(false);
        Play(room);
        // A keypad tap this early plays sndDz.
        Tap(controller.keyboard);
        Assert.Contains("sndDz", AudioSource.played);
        Host.Wait(1.1f);
        Assert.True(helpGirl.helpGirl.activeSelf);
        Use(fullWood);
        Tap(wood.gameObject);
        // Full wood gives 8, the axe plus 0.5 s gives 9, both halves give 12, and the matchbox
        // plus 1.1 s gives 13.
        Assert.Equal(8, State(room));
        Use(axe);
        Tap(wood.gameObject);
        Host.Wait(0.5f);
        Assert.Equal(9, State(room));
        Use(left);
        Tap(oven.gameObject);
        Use(right);
        Tap(oven.gameObject);
        Assert.Equal(12, State(room));
        Use(matchBox);
        Tap(oven.gameObject);
        Host.Wait(1.1f);
        Assert.Equal(13, State(room));
        // A 1 s hold then a 1.6 s hold on the valve gives state 14 and stops the steam.
        Host.Down(oven.valve);
        Host.Wait(1);
        Host.Up();
        Host.Down(oven.valve);
        Host.Wait(1.6f);
        Host.Up();
        Assert.Equal(14, State(room));
        Assert.False(valve.particles[0].isPlaying);
        Tap(controller.keyboard);
        Host.Step();
        Enter(controller.keyboardController, "45");
        AssertSolved(45);
    }

    /// <summary>
    /// Room 46: gather four door fragments, each freed by a different step, and fit them into the
    /// frame.
    /// </summary>
    [Fact]
    public void Room46GatherTheFourDoorFragments()
    {
        RoomController room = Room(46);
        GameObject r = room.gameObject;
        PickedItem[] fragments = new PickedItem[4];
        for (int i = 0; i < 4; i++)
        {
            fragments[i] = Item("Fragment" + (i + 1), r, x: i, y: 2);
            // Only fragment 0 starts with its collider on; fragment 3's is turned on below while
            // it is still inactive.
            fragments[i].GetComponent<Collider>().enabled = i == 0;
        }
        Door046DoorController door = Btn("DoorFrame", r, "AddedFragment").AddComponent<Door046DoorController>();
        door.controller = room;
        door.fragmentsWrapper = Obj("Fragments", r);
        door.doorFragments = new GameObject[4];
        // The four slots are children of the fragments wrapper and start hidden.
        for (int i = 0; i < 4; i++) door.doorFragments[i] = Obj("Slot" + i, door.fragmentsWrapper);
        door.shake = Obj("Lighter", r).AddComponent<Door046ShakePhone>();
        door.shake.controller = room;
        door.shake.fragmentOnLighter = fragments[1].gameObject;
        door.fan = Btn("Fan", r, x: -1.5f, y: -1.7f);
        door.fan.GetComponent<Collider>().enabled = false;
        Door046SlideFan fan = door.fan.AddComponent<Door046SlideFan>();
        fan.controller = room;
        fan.fragmentOutFan = fragments[2].gameObject;
        PickedItem key = Item("Key", r, x: -1);
        key.GetComponent<Collider>().enabled = false;
        door.key = key.gameObject.AddComponent<Door046KeyForBox>();
        door.key.roomController = room;
        door.key.box = Btn("Box", r, "OpenBox", -3);
        // The box sends its tap to the key, which carries the box script.
        door.key.box.GetComponent<tk2dUIItem>().sendMessageTarget = key.gameObject;
        Scene.Sprite(door.key.box, "Box", "Box", "OpenBox");
        door.key.boxPart = Obj("BoxPart", r);
        door.key.fragmentOnBox = fragments[3].gameObject;
        foreach (GameObject hidden in new[] { door.key.boxPart, fragments[3].gameObject, door.doorFragments[0], door.doorFragments[1], door.doorFragments[2], door.doorFragments[3] }) hidden.SetActive(false);
        fragments[3].GetComponent<Collider>().enabled = true;
        // A flat reading is set before Play so the room starts level.
        Input.acceleration = new Vector3(0, 0, -1);
        Play(room);
        // One frame at z = -2.5 must leave fragment 1 at local y 2, the height it was made at.
        Input.acceleration = new Vector3(0, 0, -2.5f);
        Host.Step();
        Assert.Equal(2f, fragments[1].transform.localPosition.y);
        // Fragment 0 gives state 4, and 0.6 s later the state is 5.
        Use(fragments[0]);
        Tap(door.gameObject);
        Assert.Equal(4, State(room));
        Host.Wait(0.6f);
        Input.acceleration = new Vector3(0, 0, -1);
        Assert.Equal(5, State(room));
        Use(fragments[1]);
        Tap(door.gameObject);
        // The fan drag from x -1.5 to -2 plus 1.1 s gives state 7.
        Host.Drag(door.fan, new Vector3(-2, -1.7f, 0));
        Host.Wait(1.1f);
        Assert.Equal(7, State(room));
        Use(fragments[2]);
        Tap(door.gameObject);
        // Tilting to y = -1 for 2.2 s gives state 9.
        Input.acceleration = new Vector3(0, -1, 0);
        Host.Wait(2.2f);
        Assert.Equal(9, State(room));
        Use(key);
        Tap(door.key.box);
        Use(fragments[3]);
        Tap(door.gameObject);
        AssertSolved(46);
    }

    /// <summary>
    /// Room 47: shake the vase for the cartridge, load the gun, shoot the ceiling vase and use the
    /// key.
    /// </summary>
    [Fact]
    public void Room47ShakeTheVaseLoadTheGunShootTheCeilingVase()
    {
        RoomController room = Room(47);
        GameObject r = room.gameObject;
        Door047ShakePhone vase = Obj("Vase", r, 0, 1).AddComponent<Door047ShakePhone>();
        vase.controller = room;
        vase.brokenVase = Obj("BrokenVase", r);
        // The cartridge and the key are children of the broken vases, which start inactive.
        PickedItem patron = Item("Patron", vase.brokenVase, x: 1);
        PickedItem gun = Item("Gun", r, false, 2, onClick: "ClickGun");
        Scene.Sprite(gun.gameObject, "EmptyGun", "EmptyGun", "Gun");
        gun.gameObject.AddComponent<Door047Gun>().controller = room;
        Door047Shot shot = Btn("CeilingVase", r, "Shot", 0, 3).AddComponent<Door047Shot>();
        shot.controller = room;
        shot.brokenSilingVase = Obj("BrokenCeilingVase", r);
        PickedItem key = Item("Key", shot.brokenSilingVase, x: -1);
        GameObject door = Btn("DoorLock", r, "OpenThisDoor", -3);
        door.AddComponent<Door047OpenThisDoor>().controller = room;
        vase.brokenVase.SetActive(false);
        shot.brokenSilingVase.SetActive(false);
        Play(room);
        // Tapping the empty gun first leaves its PickedItem disabled.
        Tap(gun.gameObject);
        Assert.False(gun.enabled);
        // A sideways shake for 0.6 s gives state 2.
        Input.acceleration = new Vector3(2, 0, 0);
        Host.Wait(0.6f);
        Input.acceleration = Vector3.zero;
        Assert.Equal(2, State(room));
        // The cartridge on the gun, then the gun on the ceiling vase, gives state 6.
        Use(patron);
        Tap(gun.gameObject);
        Use(gun);
        Tap(shot.gameObject);
        Assert.Equal(6, State(room));
        Use(key);
        Tap(door);
        AssertSolved(47);
    }

    /// <summary>
    /// Room 48: cut the picture with the knife, then use the key on the button.
    /// </summary>
    [Fact]
    public void Room48CutThePictureWithTheKnifeAndOpenTheButton()
    {
        RoomController room = Room(48);
        GameObject r = room.gameObject;
        PickedItem knife = Item("Knife", r, x: 3);
        Door048Knife picture = Btn("Picture", r, onDown: "OnDownButton").AddComponent<Door048Knife>();
        Scene.Sprite(picture.gameObject, "Picture", "Picture", "BrokenPicture");
        picture.controller = room;
        picture.cut = Obj("Cut", r);
        PickedItem key = Item("Key", r, x: 2);
        picture.key = key.gameObject;
        picture.cut.SetActive(false);
        key.gameObject.SetActive(false);
        Door048Button button = Btn("Button", r, "PressButton", -2).AddComponent<Door048Button>();
        button.controller = room;
        button.buttonDoor = Obj("ButtonDoor", r);
        Scene.Sprite(button.buttonDoor, "ButtonDoor", "ButtonDoor", "", "", "ButtonDoorOpened");
        Play(room);
        // A 2 s hold without the knife keeps the key hidden.
        Host.Down(picture.gameObject);
        Host.Wait(2);
        Host.Up();
        Assert.False(key.gameObject.activeSelf);
        Use(knife);
        // With the knife, the cut shows after 0.8 s of holding, and after a further 0.8 s the
        // state is 4.
        Host.Down(picture.gameObject);
        Host.Wait(0.8f);
        Assert.True(picture.cut.activeSelf);
        Host.Wait(0.8f);
        Host.Up();
        Assert.Equal(4, State(room));
        // The button before the key keeps the room shut; after the key it takes two taps.
        Tap(button.gameObject);
        AssertShut(48);
        Use(key);
        Tap(button.gameObject);
        Tap(button.gameObject);
        AssertSolved(48);
    }

    /// <summary>
    /// Room 49: break the box, saw the first lock, hammer the second, then pull the lever behind
    /// the first door.
    /// </summary>
    [Fact]
    public void Room49BreakTheBoxSawTheLockHammerItPullTheLever()
    {
        RoomController room = Room(49);
        GameObject r = room.gameObject;
        PickedItem hummer = Item("Hummer", r, x: 3);
        Door049TapToBox box = Btn("Box", r, "BrokenBox", -2).AddComponent<Door049TapToBox>();
        Scene.Sprite(box.gameObject, "BrokenBox", "BrokenBox", "BrokenBoxBottom");
        PickedItem saw = Item("Saw", r, x: -2);
        box.saw = saw.gameObject;
        box.boxFirstPlan = Obj("BoxFront", r);
        Door049OpenLock openLock = Obj("Locks", r).AddComponent<Door049OpenLock>();
        openLock.controller = room;
        // Both locks send their messages to the Locks object that carries Door049OpenLock.
        openLock.lock1 = Scene.Button("Lock1", r, openLock.gameObject, onDown: "OnDownButton");
        openLock.lock2 = Scene.Button("Lock2", r, openLock.gameObject, "BlowHammer", 1);
        openLock.zasov = Obj("Bolt", r);
        openLock.firstDoor = Obj("FirstDoor", r, 2, 2);
        // The first door's collider sits at the lever's x and y with z = -1; the lever TapAt is
        // expected to fail before it opens and to work after state 6.
        openLock.firstDoor.AddComponent<Collider>().transform.position = new Vector3(2, 2, -1);
        Door049PresToLever lever = Btn("Lever", r, "ClickLever", 2, 2).AddComponent<Door049PresToLever>();
        lever.controller = room;
        // The saw, box front and second lock start inactive.
        foreach (GameObject hidden in new[] { saw.gameObject, box.boxFirstPlan, openLock.lock2 }) hidden.SetActive(false);
        Play(room);
        Assert.False(TapAt(lever.transform.position));
        Use(hummer);
        // Using the hummer on the box is expected to leave no active item.
        Tap(box.gameObject);
        Assert.Null(gameManager.GetInventoryController().GetActiveItem());
        // With the saw, a 1.5 s hold and then 1 s of a second hold (2.5 s total) still leave lock
        // 2 hidden; after 2.3 s of the second hold (3.8 s total) it shows, with state 2.
        Use(saw);
        Host.Down(openLock.lock1);
        Host.Wait(1.5f);
        Host.Up();
        Host.Down(openLock.lock1);
        Host.Wait(1);
        Assert.False(openLock.lock2.activeSelf);
        Host.Wait(1.3f);
        Host.Up();
        Assert.True(openLock.lock2.activeSelf);
        Assert.Equal(2, State(room));
        // Tapping the hummer gives state 5, and tapping lock 2 with 1.6 s to settle gives 6.
        Tap(hummer.gameObject);
        Assert.Equal(5, State(room));
        Tap(openLock.lock2);
        Host.Wait(1.6f);
        Assert.Equal(6, State(room));
        Assert.True(TapAt(lever.transform.position));
        Host.Wait(1.1f);
        AssertSolved(49);
        // The first door is expected to be inactive once solved.
        Assert.False(openLock.firstDoor.activeSelf);
    }

    /// <summary>
    /// Room 50: tilt the receiver off the rag, wipe the dirt with it, then enter the code.
    /// </summary>
    [Fact]
    public void Room50TiltTheReceiverWipeWithTheRagEnterTheCode()
    {
        RoomController room = Room(50);
        GameObject r = room.gameObject;
        GameObject receiver = Obj("Receiver", r, 1, 1);
        receiver.AddComponent<Door050TillPhone>().controller = room;
        // The receiver's collider sits at the rag's x and y with z = -1; TapAt on the rag fails
        // until the tilt.
        receiver.AddComponent<Collider>().transform.position = new Vector3(1, 1, -1);
        PickedItem rag = Item("Rag", r, x: 1, y: 1);
        Door050SlideRag target = Btn("Dirt", r, onDown: "OnDownButton").AddComponent<Door050SlideRag>();
        target.controller = room;
        target.keyboard = Btn("KeypadButton", r, x: -3);
        // The keypad button's collider starts off.
        target.keyboard.GetComponent<Collider>().enabled = false;
        Door050KeyboardButton button = target.keyboard.AddComponent<Door050KeyboardButton>();
        button.controller = room;
        Door050KeyboardEventsHandler handler = r.AddComponent<Door050KeyboardEventsHandler>();
        handler.keyboardController = button.keyboardController = Keypad(r, "50");
        // A flat reading is set before Play so the room starts level.
        Input.acceleration = new Vector3(0, 0, -1);
        Play(room);
        Assert.False(TapAt(rag.transform.position));
        // Tilting to y = -1 for 2.5 s gives state 2.
        Input.acceleration = new Vector3(0, -1, 0);
        Host.Wait(2.5f);
        Assert.Equal(2, State(room));
        // Rubbing for 1.5 s without the rag leaves the dirt script enabled.
        Host.Down(target.gameObject);
        Host.Wait(1.5f);
        Host.Up();
        Assert.True(target.enabled);
        Assert.True(TapAt(rag.transform.position));
        // The rag is taken by tapping its parent object.
        Tap(rag.transform.parent.gameObject);
        // A 1.1 s rub with the rag, then 0.6 s, gives state 5.
        Host.Down(target.gameObject);
        Host.Wait(1.1f);
        Host.Up();
        Host.Wait(0.6f);
        Assert.Equal(5, State(room));
        Tap(target.keyboard);
        Host.Step();
        Enter(handler.keyboardController, "50");
        AssertSolved(50);
    }

    /// <summary>
    /// Room 51: each fly must be caught by a trap that is open.
    /// </summary>
    [Fact]
    public void Room51CatchBothFliesInTheTraps()
    {
        RoomController room = Room(51);
        GameObject r = room.gameObject;
        Door051COntroller controller = r.AddComponent<Door051COntroller>();
        controller.fly = new GameObject[2];
        Door051TrapController[] traps = new Door051TrapController[2];
        for (int i = 0; i < 2; i++)
        {
            controller.fly[i] = Btn("Fly", r, x: i * 2);
            Door051FlyController fly = controller.fly[i].AddComponent<Door051FlyController>();
            // Each fly is given a path up its trap's column, to y 1 and then y 2, at speed 1.
            fly.secondPosition = new Vector3(i * 2, 1, 0);
            fly.endPosition = new Vector3(i * 2, 2, 0);
            fly.speed1 = fly.speed2 = 1;
            traps[i] = Btn("Trap" + i, r, x: i * 2, onDown: "OnDown", onRelease: "OnRelease").AddComponent<Door051TrapController>();
            Scene.Sprite(traps[i].gameObject, "ClosedTrap", "OpenedTrap", "ClosedTrap");
            traps[i].flyController = controller;
        }
        Play(room);
        // SendMessage calls the trap's OnTriggerStay directly; with the trap still closed the fly
        // stays active.
        traps[0].gameObject.SendMessage("OnTriggerStay", controller.fly[0].GetComponent<Collider>());
        Assert.True(controller.fly[0].activeSelf);
        for (int i = 0; i < 2; i++)
        {
            // Tapping a trap first lets the same trigger remove the fly.
            Tap(traps[i].gameObject);
            traps[i].gameObject.SendMessage("OnTriggerStay", controller.fly[i].GetComponent<Collider>());
            Assert.False(controller.fly[i].activeSelf);
        }
        Host.Wait(0.6f);
        AssertSolved(51);
    }

    /// <summary>
    /// Room 52: wipe the sheet off the ghost, light the candle, place it, then use the key.
    /// </summary>
    [Fact]
    public void Room52WipeTheGhostLightTheCandleOpenWithTheKey()
    {
        RoomController room = Room(52);
        GameObject r = room.gameObject;
        PickedItem rag = Item("Rag", r, x: 3), matchBox = Item("MatchBox", r, x: 2);
        // The matchbox's collider starts off, and the flame starts inactive.
        matchBox.GetComponent<Collider>().enabled = false;
        Door052SlideRag ghost = Btn("Ghost", r, onDown: "OnDownButton").AddComponent<Door052SlideRag>();
        Scene.Sprite(ghost.gameObject, "Sheet", "Sheet", "Ghost");
        ghost.controller = room;
        ghost.matchBox = matchBox.gameObject;
        PickedItem candle = Item("Candle", r, false, 1, onClick: "MakeFire");
        Door052Candle candleScript = candle.gameObject.AddComponent<Door052Candle>();
        candleScript.controller = room;
        candleScript.flame = Obj("Flame", candle.gameObject);
        candleScript.flame.AddComponent<Door052Flame>();
        candleScript.flame.SetActive(false);
        Door052CandlePlase holder = Btn("Holder", r, "PutCandle", -2).AddComponent<Door052CandlePlase>();
        holder.controller = room;
        holder.ghost = ghost.gameObject;
        holder.picture = Obj("Picture", r);
        holder.candle = Obj("HeldCandle", r);
        holder.candle.SetActive(false);
        PickedItem key = Item("Key", r, x: -3);
        Door052OpenThisDoor door = Btn("DoorLock", r, "OpenThisDoor", 0, 3).AddComponent<Door052OpenThisDoor>();
        door.controller = room;
        door.ghost = ghost.gameObject;
        Play(room);
        // Rubbing the ghost with the rag for 1.1 s, then waiting 1.1 s, gives state 4.
        Use(rag);
        Host.Down(ghost.gameObject);
        Host.Wait(1.1f);
        Host.Up();
        Host.Wait(1.1f);
        Assert.Equal(4, State(room));
        Use(matchBox);
        Tap(candle.gameObject);
        Host.Wait(1);
        // One second after lighting, the flame's z rotation is expected to be nonzero.
        Assert.NotEqual(0f, candleScript.flame.transform.localEulerAngles.z);
        // Placing the lit candle and waiting 1.1 s gives state 7.
        Use(candle);
        Tap(holder.gameObject);
        Host.Wait(1.1f);
        Assert.Equal(7, State(room));
        Use(key);
        Tap(door.gameObject);
        AssertSolved(52);
    }

    /// <summary>
    /// Room 53: lure the fox, feed the squirrel, pick up the sword and cut the chains.
    /// </summary>
    [Fact]
    public void Room53LureTheFoxFeedTheSquirrelCutTheChains()
    {
        RoomController room = Room(53);
        GameObject r = room.gameObject;
        GameObject heart = Obj("Heart", r);
        Scene.Sprite(heart, "EmptyHeart", "EmptyHeart", "HalfHeart", "FullHeart");
        PickedItem nut = Item("Nut", r, x: 2), sword = Item("Sword", r, false, -1, 0.8f);
        // The chained assignment turns off the colliders of both the nut and the sword.
        nut.GetComponent<Collider>().enabled = sword.GetComponent<Collider>().enabled = false;
        sword.gameObject.AddComponent<Door053Sword>();
        Door053Fox fox = Btn("Fox", r, x: 1.6f, y: -2.3f).AddComponent<Door053Fox>();
        fox.controller = room;
        fox.heart = heart;
        fox.nut = nut.gameObject;
        Door053Squirell squirrel = Btn("Squirrel", r, "Squirell", -2).AddComponent<Door053Squirell>();
        squirrel.controller = room;
        squirrel.heart = heart;
        squirrel.sword = sword.gameObject;
        Door053Cheins chains = Btn("Chains", r, "HitCheins", 0, 3).AddComponent<Door053Cheins>();
        chains.controller = room;
        chains.particle = Obj("Sparks", r);
        Play(room);
        // Dragging the fox up from y -2.3 to -1.5 and waiting 2.1 s gives state 2.
        Host.Drag(fox.gameObject, new Vector3(1.6f, -1.5f, 0));
        Host.Wait(2.1f);
        Assert.Equal(2, State(room));
        // The nut on the squirrel, plus 1.1 s, gives state 5.
        Use(nut);
        Tap(squirrel.gameObject);
        Host.Wait(1.1f);
        Assert.Equal(5, State(room));
        // Dragging the sword is expected to put it under inventory cell 0.
        Host.Drag(sword.gameObject, new Vector3(-1, 2, 0));
        Assert.Equal(gameManager.GetInventoryController().cells[0], sword.transform.parent.GetComponent<InventoryCell>());
        // Tapping the chains without selecting the sword keeps the room shut.
        Tap(chains.gameObject);
        AssertShut(53);
        Tap(sword.gameObject);
        Tap(chains.gameObject);
        Host.Wait(1.1f);
        AssertSolved(53);
    }

    /// <summary>
    /// Room 54: turn the dial for the lamp, rub the lamp to raise the genie, then take the key from
    /// it.
    /// </summary>
    [Fact]
    public void Room54TurnTheDialRubTheLampTakeTheKeyFromTheGenie()
    {
        RoomController room = Room(54);
        GameObject r = room.gameObject;
        PickedItem lampItem = Item("LampItem", r, x: 3), key = Item("Key", r, x: -3);
        // The lamp item and the key start with colliders off.
        lampItem.GetComponent<Collider>().enabled = key.GetComponent<Collider>().enabled = false;
        Door054RotateCircle dial = Btn("Dial", r, onDown: "OnDownButton").AddComponent<Door054RotateCircle>();
        dial.controller = room;
        dial.circle = dial.gameObject;
        dial.lightCircle = Obj("Light", r);
        dial.dot = Obj("Dot", r);
        dial.bottomCircle = Obj("BottomCircle", r);
        dial.lampItem = lampItem.gameObject;
        Door054Key keyScript = key.gameObject.AddComponent<Door054Key>();
        keyScript.hand = Obj("Hand", r);
        // The genie sends its tap to the key, and the lamp sends its press to the genie.
        GameObject gin = Scene.Button("Genie", r, key.gameObject, "TakeKey", 2, 2);
        gin.GetComponent<Collider>().enabled = false;
        keyScript.gin = gin;
        gin.AddComponent<Door054Gin>();
        Door054Lamp lamp = gin.AddComponent<Door054Lamp>();
        lamp.controller = room;
        lamp.key = key.gameObject;
        lamp.hand = keyScript.hand;
        lamp.lamp = Scene.Button("Lamp", r, gin, x: 2, y: -2, onDown: "ShowGin");
        lamp.lamp.AddComponent<Renderer>().enabled = false;
        Btn("DoorLock", r, "OpenThisDoor", -2, 3).AddComponent<Door054OpenThisDoor>().controller = room;
        Play(room);
        // Rubbing the lamp before the dial is set leaves the genie's collider off.
        Rub(lamp.lamp, 60);
        Assert.False(gin.GetComponent<Collider>().enabled);
        // Rubbing the dial, then waiting 2.1 s, gives state 2.
        Rub(dial.gameObject, 75);
        Host.Wait(2.1f);
        Assert.Equal(2, State(room));
        // The lamp item gives state 5, and rubbing again plus 1.1 s gives 6.
        Use(lampItem);
        Tap(lamp.lamp);
        Assert.Equal(5, State(room));
        Rub(lamp.lamp, 60);
        Host.Wait(1.1f);
        Assert.Equal(6, State(room));
        Tap(gin);
        Tap(key.gameObject);
        // The lock is found by name because no reference to it was kept.
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(54);
    }
}
