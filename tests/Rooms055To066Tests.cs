/*
 * Plays rooms 55 through 66 one at a time. Each test builds one room from plain test objects, adds
 * that room's door scripts, and links their fields to each other and to the room's RoomController.
 * It then calls Play and drives the puzzle with taps, drags, rubs, item uses and waits, checking
 * state numbers, played sounds and object visibility along the way. It ends with AssertSolved. The
 * GameTest base supplies the builders and input helpers, and nothing is shared between tests, so
 * every scene is built from scratch inside its own method.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The tests keep no fields of their own. Every object a test touches is created inside that test,
/// so the tests can run in any order.
/// </summary>
public class Rooms055To066Tests : GameTest
{
    [Fact]
    public void Room55SlideTheBoxSwapTheLampForTheUVLampEnterTheCode()
    {
        RoomController room = Room(55);
        GameObject r = room.gameObject;
        PickedItem glove = Item("Glove", r, x: 3), uvItem = Item("UVLampItem", r, x: -3);
        // The UV lamp item starts with its collider off, so a tap cannot reach it before the
        // puzzle gets that far. The light switch below is set up the same way.
        uvItem.GetComponent<Collider>().enabled = false;
        Door055Switch lightSwitch = Btn("Switch", r, "SwitchLight", 2, 2).AddComponent<Door055Switch>();
        lightSwitch.GetComponent<Collider>().enabled = false;
        lightSwitch.controller = room;
        Door055SlideBox box = Btn("Box", r, x: -0.6f, y: -1.8f).AddComponent<Door055SlideBox>();
        box.controller = room;
        box.switchLight = lightSwitch.gameObject;
        // The box and the switch hold references to each other, so either script can act on the
        // other object.
        lightSwitch.box = box.gameObject;
        Door055Lamp lamp = Btn("Lamp", r, "DeleteLamp", 0, 3).AddComponent<Door055Lamp>();
        Scene.Sprite(lamp.gameObject, "LampON", "LampON", "", "", "", "", "", "HotLampOff");
        lamp.controller = room;
        lamp.UVLampItem = uvItem.gameObject;
        lightSwitch.lamp = lamp.gameObject;
        // The switch holds both the normal light and the UV lamp, which starts with its renderer
        // off. It also holds the door picture and the background, each given a plain frame and a
        // UV frame, so one switch tap can swap every picture at once.
        lightSwitch._light = Obj("Light", r);
        lightSwitch.uVLamp = Obj("UVLamp", r);
        lightSwitch.uVLamp.AddComponent<Renderer>().enabled = false;
        lightSwitch.door = Obj("DoorPicture", r);
        lightSwitch.room = Obj("Background", r);
        Scene.Sprite(lightSwitch.door, "Door", "Door", "UVDoor");
        Scene.Sprite(lightSwitch.room, "Background", "Background", "UVBaground");
        Door055AddedUVLamp socket = Btn("Socket", r, "AddedUVLamp", -2, 3).AddComponent<Door055AddedUVLamp>();
        socket.controller = room;
        socket.uVLamp = lightSwitch.uVLamp;
        socket.lightSwitch = lightSwitch.gameObject;
        Door055Controller controller = r.AddComponent<Door055Controller>();
        // One keypad button object is stored both as the controller's keyboard and as the switch's
        // button, so the switch script works on the same button that later opens the keypad.
        controller.keyboard = lightSwitch.button = Btn("KeypadButton", r, "Clicked", -3, -3);
        controller.keyboard.GetComponent<Collider>().enabled = false;
        Door055KeyboardButton button = controller.keyboard.AddComponent<Door055KeyboardButton>();
        button.controller = room;
        button.keyboardController = controller.keyboardController = Keypad(r, "55");
        Play(room);
        // Tapping the lamp with the glove active before the box has moved is expected to play the
        // sndDz sound rather than change the state.
        Use(glove);
        Tap(lamp.gameObject);
        Assert.Contains("sndDz", AudioSource.played);
        // The box starts at x -0.6 and is dragged to x 0 at the same height. The 1.1 second wait
        // comes before the check that the state has reached 2.
        Host.Drag(box.gameObject, new Vector3(0, -1.8f, 0));
        Host.Wait(1.1f);
        Assert.Equal(2, State(room));
        Tap(lightSwitch.gameObject);
        Assert.Equal(3, State(room));
        Tap(lamp.gameObject);
        // A single lamp tap moves the state straight from 3 to 6.
        Assert.Equal(6, State(room));
        Use(uvItem);
        Tap(socket.gameObject);
        Tap(lightSwitch.gameObject);
        Assert.Equal(7, State(room));
        Tap(controller.keyboard);
        // One frame passes after the keypad button tap, before digits are entered on the keypad.
        Host.Step();
        Enter(controller.keyboardController, "55");
        AssertSolved(55);
    }

    [Fact]
    public void Room56EnterTheCodeAndTheGirlLeaves()
    {
        RoomController room = Room(56);
        GameObject r = room.gameObject;
        Door056Controller controller = r.AddComponent<Door056Controller>();
        controller.girl = Btn("Girl", r, "LaughGirl");
        controller.girl.AddComponent<Door056Girl>();
        controller.fishes = new[] { Obj("Fish", r) };
        controller.keyboard = Btn("KeypadButton", r, "Clicked", 3);
        Door056KeyboardButton button = controller.keyboard.AddComponent<Door056KeyboardButton>();
        button.controller = room;
        button.keyboardController = controller.keyboardController = Keypad(r, "56");
        Play(room);
        Tap(controller.girl);
        // The girl is tapped twice, but the laugh must appear exactly once in the played list, so
        // a repeat tap must not replay it.
        Tap(controller.girl);
        Assert.Single(AudioSource.played, "sndChildeLaugh");
        Tap(controller.keyboard);
        Host.Step();
        Enter(controller.keyboardController, "56");
        AssertSolved(56);
        // The girl is still checked after the room is solved. She is expected to be inactive only
        // once the wait has passed.
        Host.Wait(1.1f);
        Assert.False(controller.girl.activeSelf);
    }

    [Fact]
    public void Room57PullTheChainHangTheBallSwingItIntoTheWall()
    {
        RoomController room = Room(57);
        GameObject r = room.gameObject;
        PickedItem hoockItem = Item("HoockItem", r, x: 3), key = Item("Key", r, x: -3);
        // One assignment chain turns off the colliders of both the hook item and the key.
        hoockItem.GetComponent<Collider>().enabled = key.GetComponent<Collider>().enabled = false;
        Door057Chain chain = Btn("Chain", r, y: -0.9f).AddComponent<Door057Chain>();
        chain.controller = room;
        chain.hoockItem = hoockItem.gameObject;
        chain.hoock = Obj("HangingHook", r);
        Door057Hoock hook = Btn("HookSpot", r, "MakeHoock", 1, 2).AddComponent<Door057Hoock>();
        hook.gameObject.AddComponent<Renderer>().enabled = false;
        hook.ball = Obj("Ball", r);
        hook.ballItem = Btn("BallItem", r, x: -1, y: -1.7f, onDown: "OnDown", onRelease: "OnRelease");
        hook.ballItem.GetComponent<Collider>().enabled = false;
        hook.ballItem.AddComponent<tk2dUIDragItem>();
        hook.ballItem.AddComponent<Door057Ball>().shadow = Obj("Shadow", r);
        Door057ChainWrapper wrapper = Btn("Wrapper", r, x: -2, y: 2).AddComponent<Door057ChainWrapper>();
        wrapper.GetComponent<Collider>().enabled = false;
        hook.chainWrapper = wrapper.gameObject;
        wrapper.controller = room;
        wrapper.wall = Obj("Wall", r);
        wrapper.ruins = Obj("Ruins", r);
        wrapper.key = key.gameObject;
        wrapper.items = new[] { Obj("Bricks", r) };
        // The hanging hook, the ball on the hook and the ruins all start inactive. Each one is
        // later checked to see that a puzzle step made it visible.
        foreach (GameObject hidden in new[] { chain.hoock, hook.ball, wrapper.ruins }) hidden.SetActive(false);
        Btn("DoorLock", r, "OpenThisDoor", 0, 3).AddComponent<Door057OpenThisDoor>().controller = room;
        Play(room);
        // The chain is pulled from y -0.9 down to y -1.3. After the wait the hanging hook must be
        // active.
        Host.Drag(chain.gameObject, new Vector3(0, -1.3f, 0));
        Host.Wait(0.6f);
        Assert.True(chain.hoock.activeSelf);
        Use(hoockItem);
        Tap(hook.gameObject);
        // The ball item starts at x -1. Dragging it only to x -0.5 must leave the ball item
        // active, so this short drag does not count as hanging it.
        Host.Drag(hook.ballItem, new Vector3(-0.5f, 0, 0));
        Host.Wait(1);
        Assert.True(hook.ballItem.activeSelf);
        // Dragging the ball item up to (1, 2), near the hook spot, is expected to show the ball on
        // the hook.
        Host.Drag(hook.ballItem, new Vector3(1, 2, 0));
        Assert.True(hook.ball.activeSelf);
        // The wrapper starts at x -2. Dragging it only to -1.5 must not break the wall, while the
        // later drag to -0.25 must show the ruins.
        Host.Drag(wrapper.gameObject, new Vector3(-1.5f, 2, 0));
        Host.Wait(1.1f);
        Assert.False(wrapper.ruins.activeSelf);
        Host.Drag(wrapper.gameObject, new Vector3(-0.25f, 2, 0));
        Host.Wait(1.1f);
        Assert.True(wrapper.ruins.activeSelf);
        Use(key);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(57);
    }

    [Fact]
    public void Room58PeekAtTheLettersAndTapTheCode()
    {
        RoomController room = Room(58);
        GameObject r = room.gameObject;
        r.tag = "Room";
        Door058Controller controller = r.AddComponent<Door058Controller>();
        controller.controller = room;
        // The valid value is the card names tapped below, joined in order: "13" + "14" + "4" +
        // "12" gives "1314412".
        controller.validValue = "1314412";
        controller.letterList = Btn("Board", r, "HideBack").AddComponent<Door058LetterList>();
        controller.letterList.latters = new GameObject[24];
        string[] names = new string[24];
        for (int i = 0; i < 24; i++) names[i] = "Letter" + i;
        for (int i = 0; i < 24; i++)
        {
            // The 24 cards are laid out six to a row in four rows. For example, card 13 sits at
            // column 13 % 6 = 1 and row 13 / 6 = 2.
            GameObject card = Obj("Card", controller.letterList.gameObject, i % 6, i / 6);
            // Every card gets the full list of frames, Letter0 to Letter23, so any card can show
            // any letter.
            Scene.Sprite(card, "Letter0", names);
            Door058Latter letter = card.AddComponent<Door058Latter>();
            letter.shirt = Obj("Shirt", card);
            Scene.Sprite(letter.shirt, "Shirt", "Shirt");
            letter.back = Scene.Button("Back", card, card, "HideBack");
            controller.letterList.latters[i] = card;
        }
        // A fixed random seed makes the board layout the same on every run. After the wait, the
        // cards are found by name, and cards named "13", "14", "4" and "12" must exist.
        Random.InitState(357);
        Play(room);
        Tap(controller.letterList.gameObject);
        Host.Wait(2.3f);
        foreach (string id in new[] { "13", "14", "4", "12" })
        {
            Assert.Contains(controller.letterList.latters, card => card.name == id);
        }
        // Tapping card "14" first, before "13", is a wrong first pick and is expected to play the
        // sndDz sound.
        Tap(System.Array.Find(controller.letterList.latters, card => card.name == "14").GetComponent<Door058Latter>().back);
        Host.Wait(0.3f);
        Assert.Contains("sndDz", AudioSource.played);
        // Entering the full sequence taps the back of each card in turn, with a short wait after
        // each tap.
        foreach (string id in new[] { "13", "14", "4", "12" })
        {
            Tap(System.Array.Find(controller.letterList.latters, card => card.name == id).GetComponent<Door058Latter>().back);
            Host.Wait(0.2f);
        }
        Host.Wait(1.1f);
        AssertSolved(58);
    }

    [Fact]
    public void Room59PutOutTheFlamesRubTheCoverBreakTheGlassButton()
    {
        RoomController room = Room(59);
        GameObject r = room.gameObject;
        PickedItem extinguisher = Item("Extinguisher", r, x: 3), hummer = Item("Hummer", r, x: -3);
        // The hammer starts with its collider off. The cover and the glass button below also start
        // unreachable.
        hummer.GetComponent<Collider>().enabled = false;
        Door059FlameController flames = r.AddComponent<Door059FlameController>();
        flames.controller = room;
        flames.flame1 = Btn("Flame1", r, "ExtinguisherFlame", -1, 1);
        flames.flame2 = Btn("Flame2", r, "ExtinguisherFlame", 1, 1);
        foreach (GameObject flame in new[] { flames.flame1, flames.flame2 })
        {
            Scene.Sprite(flame, "Flame", "Flame");
            Door059Flame script = flame.AddComponent<Door059Flame>();
            script.controller = room;
            script.flameController = flames;
        }
        Door059SlideButton cover = Btn("Cover", r, onDown: "OnDownButton").AddComponent<Door059SlideButton>();
        cover.GetComponent<Collider>().enabled = false;
        cover.controller = room;
        cover.hummer = hummer.gameObject;
        flames.button = cover.gameObject;
        cover.button = Btn("GlassButton", r, "BrokenGlass", 0, -1);
        Scene.Sprite(cover.button, "GlassButton", "GlassButton", "", "", "", "", "", "BrokenGlassButton");
        cover.button.AddComponent<Door059Button>().controller = room;
        // The glass button starts inactive. It is only tapped after rubbing the cover has raised
        // the state to 5.
        cover.button.SetActive(false);
        Play(room);
        Use(extinguisher);
        // Each flame is put out with a tap, followed by a wait. After the first flame the state is
        // 3, and after the second it is 4.
        Tap(flames.flame1);
        Host.Wait(0.6f);
        Assert.Equal(3, State(room));
        Tap(flames.flame2);
        // A second tap on a flame that was just put out must be rejected by the host.
        Assert.False(Host.Tap(flames.flame2));
        Host.Wait(0.6f);
        Assert.Equal(4, State(room));
        // The cover is rubbed without the hammer. This rub is expected to raise the state from 4
        // to 5.
        Rub(cover.gameObject, 55);
        Assert.Equal(5, State(room));
        // Tapping the glass with no tool only plays the sndDz sound. With the hammer active, the
        // test taps twice before the room counts as solved.
        Tap(cover.button);
        Assert.Contains("sndDz", AudioSource.played);
        Use(hummer);
        Tap(cover.button);
        Tap(cover.button);
        AssertSolved(59);
    }

    [Fact]
    public void Room60FloatTheBoxLetItFallTakeTheCard()
    {
        RoomController room = Room(60);
        GameObject r = room.gameObject;
        Door060GravityButton button = Btn("GravityButton", r, "Click", 3, 3).AddComponent<Door060GravityButton>();
        button.gameObject.AddComponent<Renderer>().enabled = false;
        button.controller = room;
        GameObject box = Obj("Box", r, 0, -2);
        Scene.Sprite(box, "Box", "Box", "BrokenBox");
        Door060Gravity gravity = box.AddComponent<Door060Gravity>();
        // The box rises one unit over one second. Every wait below is longer than that, except the
        // 0.5 second wait.
        gravity.timeToUp = 1;
        gravity.height = 1;
        gravity.shadow = Obj("Shadow", r);
        gravity.animator = box.AddComponent<Animator>();
        gravity.btnController = button;
        gravity.controller = room;
        Door060Box boxScript = box.AddComponent<Door060Box>();
        boxScript.controller = room;
        boxScript.button = button.gameObject;
        PickedItem card = Item("Card", r, x: -2);
        boxScript.card = card.gameObject;
        button.items = new[] { box };
        Door060Lock lockScript = Btn("Lock", r, "OpenThisDoor", -3, 3).AddComponent<Door060Lock>();
        lockScript.controller = room;
        lockScript.card = Obj("CardInSlot", r);
        lockScript.lamp = Obj("Lamp", r);
        // The card item, the card in the slot and the lock lamp all start inactive.
        foreach (GameObject hidden in new[] { card.gameObject, lockScript.card, lockScript.lamp }) hidden.SetActive(false);
        Play(room);
        // The second tap comes only 0.5 seconds into the first rise. After that interrupted cycle
        // the card must still be hidden, and only two full cycles later does the state reach 1 and
        // then 2.
        Tap(button.gameObject);
        Host.Wait(0.5f);
        Tap(button.gameObject);
        Host.Wait(1.1f);
        Assert.False(card.gameObject.activeSelf);
        Tap(button.gameObject);
        Host.Wait(1.1f);
        Assert.Equal(1, State(room));
        Tap(button.gameObject);
        Host.Wait(1.1f);
        Assert.Equal(2, State(room));
        // Tapping the lock before the card is used plays the sndDz sound. Using the card and
        // tapping again finishes the room after the wait.
        Tap(lockScript.gameObject);
        Assert.Contains("sndDz", AudioSource.played);
        Use(card);
        Tap(lockScript.gameObject);
        Host.Wait(1.1f);
        AssertSolved(60);
    }

    [Fact]
    public void Room61PushEveryBrickIntoTheWallFollowingTheHint()
    {
        RoomController room = Room(61);
        GameObject r = room.gameObject;
        Door061Controller controller = r.AddComponent<Door061Controller>();
        controller.controller = room;
        controller.validPassword = "1234";
        controller.bricks = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // The eight bricks sit four to a row in two rows. Button i drives bricks i and i + 4,
            // so button 1 drives bricks 1 and 5.
            controller.bricks[i] = Obj("Brick" + i, r, i % 4, i / 4);
            controller.bricks[i].AddComponent<Collider>();
            Scene.Sprite(controller.bricks[i], "LightenBrick", "LightenBrick", "BrickInWall");
        }
        GameObject[] buttons = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            buttons[i] = Btn("Button" + i, r, "ActivityStone", i, -2);
            Door061Button button = buttons[i].AddComponent<Door061Button>();
            button.buttonController = button.doorController = controller;
            button.stones = new[] { controller.bricks[i], controller.bricks[i + 4] };
            // Button values are "1" to "4" for indices 0 to 3, matching the characters of the
            // password "1234".
            button.value = (i + 1).ToString();
        }
        Door061Reset reset = Btn("Reset", r, "Reset", -3).AddComponent<Door061Reset>();
        reset.doorController = controller;
        reset.items = controller.bricks;
        reset.value = "1";
        Play(room);
        // Tapping button 1 (value "2") first sets the state to 1. Tapping Reset then sets it to 2.
        Tap(buttons[1]);
        Assert.Equal(1, State(room));
        Tap(reset.gameObject);
        Assert.Equal(2, State(room));
        // Buttons 1, 2, 3 and 0 carry "2", "3", "4" and "1". This order comes after a reset whose
        // own value is "1", and the room is expected to be solved after it.
        foreach (int i in new[] { 1, 2, 3, 0 })
        {
            Tap(buttons[i]);
        }
        AssertSolved(61);
        // Tapping a button after the solve sets the state back to 1.
        Tap(buttons[0]);
        Assert.Equal(1, State(room));
    }

    [Fact]
    public void Room62BrewThePotionStirItTakeTheKey()
    {
        RoomController room = Room(62);
        GameObject r = room.gameObject;
        PickedItem eye = Item("DragonEye", r, x: 1), feather = Item("Feather", r, x: 2), tail = Item("Tail", r, x: 3), spoon = Item("Spoon", r, x: 4);
        PickedItem key = Item("Key", r, x: -2);
        // The feather, tail, spoon and key start with their colliders off. Only the dragon eye can
        // be picked up first.
        foreach (PickedItem item in new[] { feather, tail, spoon, key }) item.GetComponent<Collider>().enabled = false;
        GameObject boilerObject = Btn("Boiler", r, "ClickOnBoiler", onDown: "OnDownButton");
        Scene.Sprite(boilerObject, "Water", "Water", "GreenWater");
        Door062Boiler boiler = boilerObject.AddComponent<Door062Boiler>();
        boiler.controller = room;
        boiler.feather = feather.gameObject;
        boiler.tail = tail.gameObject;
        boiler.spoon = spoon.gameObject;
        boiler.water1 = Obj("Water1", r);
        Scene.Sprite(boiler.water1, "Water1", "Water1");
        Door062Mix mix = boilerObject.AddComponent<Door062Mix>();
        // The mixing script starts disabled. The potion is stirred by rubbing the boiler with the
        // spoon active, which raises the state from 6 to 8 after the wait.
        mix.enabled = false;
        mix.controller = room;
        mix.smoke = Obj("Smoke", r);
        mix.smoke.SetActive(false);
        mix.key = key.gameObject;
        // The key and the mix share the same smoke object. Using the key is expected to hide the
        // smoke again within 0.6 seconds.
        key.gameObject.AddComponent<Door062Smoke>().smoke = mix.smoke;
        Btn("DoorLock", r, "OpenThisDoor", -3, 3).AddComponent<Door062OpenThisDoor>().controller = room;
        Play(room);
        Use(eye);
        Tap(boilerObject);
        Assert.Equal(4, State(room));
        // Right after the eye goes in, the tail still refuses taps.
        Assert.False(Host.Tap(tail.gameObject));
        Use(feather);
        Tap(boilerObject);
        Use(tail);
        Tap(boilerObject);
        Assert.Equal(6, State(room));
        Use(spoon);
        Rub(boilerObject, 55);
        Host.Wait(1.6f);
        Assert.Equal(8, State(room));
        Assert.True(mix.smoke.activeSelf);
        Use(key);
        Host.Wait(0.6f);
        Assert.False(mix.smoke.activeSelf);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(62);
    }

    [Fact]
    public void Room63ShakeDownTheBalalaikaGiveTheBearItsHat()
    {
        RoomController room = Room(63);
        GameObject r = room.gameObject;
        // The balalaika item is created with the false flag. Tapping it must leave the first
        // inventory cell empty, so it cannot be picked up before the shake.
        PickedItem balalaika = Item("BalalaikaItem", r, false, 1, 2);
        Door063ShakePhone shake = balalaika.gameObject.AddComponent<Door063ShakePhone>();
        shake.controller = room;
        shake.roofPart = Obj("Roof", r);
        GameObject inPaw = Btn("InPaw", r, "MakeBalalaika", -1);
        inPaw.AddComponent<Renderer>().enabled = false;
        Door063Balalaika paw = inPaw.AddComponent<Door063Balalaika>();
        paw.controller = room;
        paw.paw = Obj("Paw", r);
        PickedItem hat = Item("HatItem", r, x: 3);
        hat.GetComponent<Collider>().enabled = false;
        paw.hat = hat.gameObject;
        GameObject headObject = Btn("Head", r, "MakeHat", 0, 2);
        headObject.AddComponent<Renderer>().enabled = false;
        Door063Head head = headObject.AddComponent<Door063Head>();
        head.controller = room;
        // The head gets its own animator and the paw gets another. The paw animator starts
        // disabled, and the music object starts inactive.
        head.headAnimator = headObject.AddComponent<Animator>();
        head.pawAnimator = paw.paw.AddComponent<Animator>();
        head.pawAnimator.enabled = false;
        head.sound = Obj("Music", r);
        head.sound.SetActive(false);
        Play(room);
        Tap(balalaika.gameObject);
        Assert.Null(gameManager.GetInventoryController().cells[0].item);
        // A strong pull along z is held for 0.6 seconds, standing in for a phone shake. It is then
        // set back to zero so later frames see no motion, and the state must then be 2.
        Input.acceleration = new Vector3(0, 0, -2.5f);
        Host.Wait(0.6f);
        Input.acceleration = Vector3.zero;
        Assert.Equal(2, State(room));
        Use(balalaika);
        // Using the balalaika on the bear's paw moves the state from 2 to 5. After that, the hat
        // can be used on the head.
        Tap(inPaw);
        Assert.Equal(5, State(room));
        Use(hat);
        Tap(headObject);
        Host.Wait(2.1f);
        AssertSolved(63);
    }

    [Fact]
    public void Room64SlideTheMatrixOverThePaperAndEnterTheCode()
    {
        RoomController room = Room(64);
        GameObject r = room.gameObject;
        Door064KeyboardEventsHandler handler = r.AddComponent<Door064KeyboardEventsHandler>();
        handler.keyboardController = Keypad(r, "64");
        // The keypad is placed off to the side at x -5. The paper keeps a reference to it and the
        // keypad button opens it.
        handler.keyboardController.transform.localPosition = new Vector3(-5, 0, 0);
        Door064Paper paper = Btn("Paper", r, "ClickPaper").AddComponent<Door064Paper>();
        paper.keyboard = handler.keyboardController.gameObject;
        // The matrix starts at y 6.2 and is flagged as used. Tapping the paper must bring it down
        // to y -0.1, and tapping the matrix must send it back to 6.2, each within 1.1 seconds.
        Door064Matrix matrix = Btn("Matrix", r, "EnyAreaClick", 0, 6.2f).AddComponent<Door064Matrix>();
        matrix.matrixisUsed = true;
        matrix.papperController = paper;
        paper.matrixController = matrix;
        handler.paper = paper.gameObject;
        GameObject button = Btn("KeypadButton", r, x: 3);
        Door064KeyboardButton keypadButton = button.AddComponent<Door064KeyboardButton>();
        keypadButton.keyboardController = handler.keyboardController;
        keypadButton.controller = room;
        Play(room);
        Tap(paper.gameObject);
        Host.Wait(1.1f);
        Assert.Equal(-0.1f, matrix.transform.localPosition.y, 3);
        Tap(matrix.gameObject);
        Host.Wait(1.1f);
        Assert.Equal(6.2f, matrix.transform.localPosition.y, 3);
        Tap(button);
        Host.Step();
        Enter(handler.keyboardController, "64");
        AssertSolved(64);
        // After the solve, the paper's collider must be off, so the paper no longer reacts to
        // taps.
        Assert.False(paper.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void Room65FitTheValveFillTheMugGiveItToTheGoblin()
    {
        RoomController room = Room(65);
        GameObject r = room.gameObject;
        PickedItem valveItem = Item("ValveItem", r, x: 3), mugItem = Item("MugItem", r, x: 2), key = Item("Key", r, x: -3);
        mugItem.GetComponent<Collider>().enabled = false;
        Door065Valve valve = Btn("ValveSpot", r, "ClickValve", 1, 1).AddComponent<Door065Valve>();
        valve.gameObject.AddComponent<Renderer>().enabled = false;
        valve.controller = room;
        valve.mugItem = mugItem.gameObject;
        // The foam is a child of the mug item and starts fully transparent (alpha 0), so it shows
        // nothing until the mug is filled.
        valve.penaItem = Obj("Foam", mugItem.gameObject);
        Scene.Sprite(valve.penaItem, "Foam", "Foam").color = new Color(1, 1, 1, 0);
        valve.mug = Obj("Mug", r);
        Door065Mug mug = Btn("GoblinMug", r, "ClickMug", -1, 1).AddComponent<Door065Mug>();
        mug.gameObject.AddComponent<Renderer>().enabled = false;
        mug.controller = room;
        mug.penaItem = valve.penaItem;
        mug.pena = Obj("Pena", r);
        mug.handKey = Obj("HandKey", r);
        mug.key = key.gameObject;
        mug.hand = Btn("Hand", r, "GoblinHand", -2, 2);
        mug.hand.AddComponent<Door065Goblin>().hand = mug.hand;
        mug.itemsForHide = new[] { Obj("Goblin", r) };
        foreach (GameObject hidden in new[] { valve.mug, mug.pena, key.gameObject }) hidden.SetActive(false);
        key.GetComponent<Collider>().enabled = false;
        Btn("DoorLock", r, "OpenThisDoor", 0, 3).AddComponent<Door065OpenThisDoor>().controller = room;
        Play(room);
        // Tapping the goblin's hand before anything else is expected to play the sndRoar sound.
        Tap(mug.hand);
        Assert.Contains("sndRoar", AudioSource.played);
        Use(valveItem);
        Tap(valve.gameObject);
        Assert.Equal(4, State(room));
        // Giving the goblin the empty mug must not show the foam in his mug. The mug is filled at
        // the valve first.
        Use(mugItem);
        Tap(mug.gameObject);
        Assert.False(mug.pena.activeSelf);
        Tap(valve.gameObject);
        Host.Wait(0.6f);
        Assert.Equal(2, State(room));
        // After filling, the valve step leaves the state at 2. Tapping the mug item takes it back
        // and sets the state to 4, and giving it to the goblin sets the state to 5 after the wait.
        Tap(mugItem.gameObject);
        Assert.Equal(4, State(room));
        Tap(mug.gameObject);
        Host.Wait(1.6f);
        Assert.Equal(5, State(room));
        Use(key);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(65);
    }

    [Fact]
    public void Room66LiftTheCarpetReadTheKeyWithTheLoupeSetTheBarrels()
    {
        RoomController room = Room(66);
        GameObject r = room.gameObject;
        PickedItem loupe = Item("Loupe", r, x: 3);
        Door066Carpet carpet = Btn("Carpet", r).AddComponent<Door066Carpet>();
        carpet.controller = room;
        carpet.carpet = Obj("CarpetPicture", r);
        carpet.carpetPart = Obj("CarpetPart", r);
        carpet.carpetPart.SetActive(false);
        Door066Button open = Btn("OpenButton", r, "ClickOpenButton", 3, 3).AddComponent<Door066Button>();
        open.controller = room;
        open.loupe = loupe.gameObject;
        // All four barrels start at pos 1, with rightPos = i % 3 + 1. That gives 1, 2, 3 and 1 for
        // barrels 0 to 3, so barrels 0 and 3 start in place.
        GameObject[] barrels = open.barrel = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            open.barrel[i] = Btn("Barrel" + i, r, "ChangePosition", i - 2, -2);
            Door066Barrel barrel = open.barrel[i].AddComponent<Door066Barrel>();
            barrel.pos = 1;
            // One tap on barrel 1 and two taps on barrel 2 are expected to reach state 9. Barrels
            // 0 and 3 are never tapped.
            barrel.rightPos = i % 3 + 1;
        }
        Door066Key key = Btn("WallKey", r, "ClickOnKey", -2, 2).AddComponent<Door066Key>();
        key.controller = room;
        key.btnController = open;
        key.zoomedKey = Scene.Button("ZoomedKey", r, key.gameObject, "AnyAreaClick", 1.4f, -2.3f);
        key.zoomedKey.GetComponent<Collider>().enabled = false;
        Play(room);
        // Dragging the carpet up by 0.5 uncovers what lies under it and sets the state to 2.
        Host.Drag(carpet.gameObject, new Vector3(0, 0.5f, 0));
        Assert.Equal(2, State(room));
        Use(loupe);
        Tap(key.gameObject);
        Host.Wait(0.6f);
        // Tapping the wall key with the loupe active must leave no active inventory item.
        Assert.Null(gameManager.GetInventoryController().GetActiveItem());
        Tap(key.zoomedKey);
        Host.Wait(0.6f);
        // Tapping the zoomed key view moves the state to 6. Tapping the open button too early,
        // before the barrels are set, only plays the sndDz sound.
        Assert.Equal(6, State(room));
        Tap(open.gameObject);
        Assert.Contains("sndDz", AudioSource.played);
        foreach (int i in new[] { 1, 2, 2 }) Tap(barrels[i]);
        Host.Step();
        Assert.Equal(9, State(room));
        Tap(open.gameObject);
        AssertSolved(66);
        // After the solve, the loupe's collider must be off, so it can no longer be picked up.
        Assert.False(loupe.GetComponent<Collider>().enabled);
    }
}
