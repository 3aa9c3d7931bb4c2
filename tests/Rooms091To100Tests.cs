/*
 * Each test builds a bare scene for one room from 91 to 100 out of that room's door scripts and
 * wires their fields by hand before Play starts the room. It then drives the room through a set
 * order of steps with drags, taps, pointer moves, device tilt through Input.acceleration and timed
 * waits. The integer that State(room) reports is checked between steps, and AssertSolved checks
 * the end. The waits give timed animations time to finish, so the next assertion sees their final
 * state, and every tilt is set back to zero afterwards.
 */
using UnityEngine;
using Xunit;

public class Rooms091To100Tests : GameTest
{
    [Fact]
    public void Room91TurnTheMouthDownForTheKey()
    {
        RoomController room = Room(91);
        GameObject r = room.gameObject;
        PickedItem key = Item("Key", r, x: 3);
        // The key begins with its collider off, and the test only uses it once the mouth has moved
        // the room to state 2.
        key.GetComponent<Collider>().enabled = false;
        GameObject mouth = Btn("Mouth", r);
        // The mouth starts at 40 degrees around z, and the drag below is measured from this angle.
        mouth.transform.localEulerAngles = new Vector3(0, 0, 40);
        Door091Mouth mouthScript = mouth.AddComponent<Door091Mouth>();
        mouthScript.controller = room;
        mouthScript.key = key.gameObject;
        Btn("DoorLock", r, "OpenThisDoor", 0, 3).AddComponent<Door091OpenThisDoor>().controller = room;
        Play(room);
        // Dragging the mouth up to y 0.4 turns it from 40 to 46 degrees. The check runs to two
        // decimal places, so a small float drift still passes.
        Host.Drag(mouth, new Vector3(0, 0.4f, 0));
        Assert.Equal(46f, mouth.transform.eulerAngles.z, 2);
        // Dragging down to y -0.6 turns the mouth the other way. The 0.6 second wait lets the room
        // settle into state 2 before the key is used.
        Host.Drag(mouth, new Vector3(0, -0.6f, 0));
        Host.Wait(0.6f);
        Assert.Equal(2, State(room));
        Use(key);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(91);
    }

    [Fact]
    public void Room92DarkenTheRoomFindTheCodeWithTheUVLight()
    {
        RoomController room = Room(92);
        GameObject r = room.gameObject;
        PickedItem flashLight = Item("FlashLight", r, x: 3);
        Door092Lever lever = Btn("Lever", r, "ClickLever", -3, 2).AddComponent<Door092Lever>();
        lever._light = Obj("Light", r);
        lever.black = Obj("Black", r);
        GameObject overlay = Btn("RoomOverlay", r, onDown: "OnDown", onRelease: "OnUp");
        // The overlay collider is widened to 10 by 10, so the later down and move near (1, 1.3)
        // still land on it.
        overlay.GetComponent<Collider>().size = new Vector2(10, 10);
        Door092Light light = overlay.AddComponent<Door092Light>();
        light.lever = lever.gameObject;
        light.UVLight = Obj("UVLight", r);
        // The UV light's renderer starts off, so the symbol can only show once the light script
        // turns it on.
        light.UVLight.AddComponent<Renderer>().enabled = false;
        GameObject symbol = Obj("Symbol", r, 1, 1);
        // The symbol sprite starts fully transparent. The later check that alpha is above 0.4 is
        // how the test sees it was revealed.
        Scene.Sprite(symbol, "Digit", "Digit").color = new Color(1, 1, 1, 0);
        symbol.AddComponent<Door092Symbol>()._light = light.UVLight;
        Door092KeyboardEventsHandler handler = r.AddComponent<Door092KeyboardEventsHandler>();
        handler.room = overlay;
        handler.flashLight = flashLight.gameObject;
        GameObject button = Btn("KeypadButton", r, x: -3, y: -3);
        Door092KeyboardButton keypadButton = button.AddComponent<Door092KeyboardButton>();
        keypadButton.controller = room;
        // One keypad object is shared by the button and the keyboard handler, and its code is
        // "92".
        keypadButton.keyboardController = handler.keyboardController = Keypad(r, "92");
        Play(room);
        Use(flashLight);
        // This press comes before the lever is pulled, and the test expects isUsed to stay false,
        // so the UV light has no effect yet.
        Host.Down(overlay);
        Host.Step();
        Host.Up();
        Assert.False(light.isUsed);
        Tap(lever.gameObject);
        Host.Wait(0.5f);
        // After the lever, the press moves to (1, 1.3), close to the symbol at (1, 1). Two frames
        // then pass before its alpha is read.
        Host.Down(overlay);
        Host.Move(new Vector3(1, 1.3f, 0));
        Host.Step(2);
        Assert.True(symbol.GetComponent<tk2dSprite>().color.a > 0.4f);
        Host.Up();
        // Once the pointer is released, the inventory has no active item, so the flashlight is no
        // longer selected.
        Assert.Null(gameManager.GetInventoryController().GetActiveItem());
        Tap(button);
        Host.Step();
        Enter(handler.keyboardController, "92");
        AssertSolved(92);
        // Unity's overloaded == reports a destroyed object as equal to null, so this checks the
        // flashlight was destroyed once the code was entered.
        Assert.True(flashLight == null);
    }

    [Fact]
    public void Room93TiltForTheValveShutTheSteamClampThePipe()
    {
        RoomController room = Room(93);
        GameObject r = room.gameObject;
        PickedItem valveItem = Item("ValveItem", r, false, 2);
        valveItem.gameObject.AddComponent<Door093TillPhone>().roomController = room;
        PickedItem clampItem = Item("ClampItem", r, x: -3);
        clampItem.GetComponent<Collider>().enabled = false;
        Door093Valve valve = Btn("Valve", r, "ClickValve", 0, 2).AddComponent<Door093Valve>();
        valve.gameObject.AddComponent<Renderer>().enabled = false;
        valve.controller = room;
        valve.steam = Obj("Steam", r);
        valve.steamParticles = Obj("SteamParticles", r);
        valve.clampItem = clampItem.gameObject;
        valve.clamp = Btn("Clamp", r, "ClickClamp", -2, 2);
        valve.clamp.AddComponent<Renderer>().enabled = false;
        valve.clamp.AddComponent<Door093Clamp>().controller = room;
        Play(room);
        Tap(valve.gameObject);
        // Tilting to x = -1 for 2.7 seconds is what gets the valve into play, and the room reaches
        // state 2.
        Input.acceleration = new Vector3(-1, 0, 0);
        Host.Wait(2.7f);
        // The tilt is reset so the taps that follow are not affected by a leftover acceleration.
        Input.acceleration = Vector3.zero;
        Assert.Equal(2, State(room));
        Use(valveItem);
        // The valve is tapped twice after the valve item is used. The wait that follows lets the
        // room reach state 5.
        Tap(valve.gameObject);
        Tap(valve.gameObject);
        Host.Wait(0.6f);
        Assert.Equal(5, State(room));
        // Clamping the pipe moves the state from 5 down to 4, so the state numbers do not only
        // grow.
        Use(clampItem);
        Tap(valve.clamp);
        Assert.Equal(4, State(room));
        Tap(valve.gameObject);
        Host.Wait(0.6f);
        AssertSolved(93);
    }

    [Fact]
    public void Room94RubOffTheGraffitiAndThePoliceLeave()
    {
        RoomController room = Room(94);
        GameObject r = room.gameObject;
        PickedItem rag = Item("Rag", r, x: 3);
        Door094Cop cop = Obj("Stick", r).AddComponent<Door094Cop>();
        cop.controller = room;
        cop.hand = Obj("Hand", r);
        cop.cop = Obj("Cop", r);
        // There are four graffiti buttons, placed at x -2 to 1 on y 1. Each one's clearing script
        // points back to the room and to the cop script.
        cop.graffity = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            cop.graffity[i] = Btn("Graffiti" + i, r, x: i - 2, y: 1, onDown: "OnDownButton");
            Scene.Sprite(cop.graffity[i], "Graffiti", "Graffiti");
            Door094ClearGraffity graffiti = cop.graffity[i].AddComponent<Door094ClearGraffity>();
            graffiti.controller = room;
            graffiti.copController = cop;
        }
        Play(room);
        // Rubbing 50 times without the rag leaves the first graffiti active, so the rag is
        // required.
        Rub(cop.graffity[0], 50);
        Assert.True(cop.graffity[0].activeSelf);
        Use(rag);
        foreach (GameObject graffiti in cop.graffity)
        {
            // With the rag in use, each graffiti is rubbed 40 times. Each gets 0.4 seconds to
            // react before the next one is rubbed.
            Rub(graffiti, 40);
            Host.Wait(0.4f);
        }
        // The tap goes to the rag's parent, not to the rag itself.
        Tap(rag.transform.parent.gameObject);
        Host.Wait(0.6f);
        AssertSolved(94);
        // When solved, the cop's hand and body objects are both deactivated.
        Assert.False(cop.hand.activeSelf);
        Assert.False(cop.cop.activeSelf);
    }

    [Fact]
    public void Room95SlideThePaperPunchTheTicketGiveItToTheHeck()
    {
        RoomController room = Room(95);
        GameObject r = room.gameObject;
        PickedItem ticked = Item("Ticked", r, x: 3);
        // The paper sits at (1.8, -2). The drag below moves it 0.7 to the right, to (2.5, -2).
        Btn("Paper", r, x: 1.8f, y: -2).AddComponent<Door095SlidePaper>().controller = room;
        Door095Puncher puncher = Btn("Puncher", r, "AddedTicket", -2).AddComponent<Door095Puncher>();
        puncher.controller = room;
        PickedItem ticket = Item("TicketInPuncher", r, false, -2);
        Scene.Sprite(ticket.gameObject, "Ticket", "Ticket", "TicketUsed");
        ticket.gameObject.SetActive(false);
        puncher.ticket = ticket.gameObject;
        GameObject lever = Btn("PuncherLever", r, x: -1, y: 1);
        // The punch lever starts at 30 degrees with its collider off, and it is dragged only after
        // the ticket is in the puncher (state 4).
        lever.transform.localEulerAngles = new Vector3(0, 0, 30);
        lever.GetComponent<Collider>().enabled = false;
        Door095Lever leverScript = lever.AddComponent<Door095Lever>();
        leverScript.controller = room;
        leverScript.ticket = ticket.gameObject;
        puncher.lever = lever;
        Door095Heck heck = Btn("Heck", r, "TakeTicket", 2, 2).AddComponent<Door095Heck>();
        heck.controller = room;
        heck.lever = lever;
        Play(room);
        Host.Drag(GameObject.Find("Paper"), new Vector3(2.5f, -2, 0));
        Host.Wait(0.6f);
        Assert.Equal(2, State(room));
        Use(ticked);
        Tap(puncher.gameObject);
        Assert.Equal(4, State(room));
        // Dragging the lever to (-1, 0.5) punches the ticket and gives state 5. The ticket's
        // sprite id then reads 1.
        Host.Drag(lever, new Vector3(-1, 0.5f, 0));
        Host.Wait(0.6f);
        Assert.Equal(5, State(room));
        Assert.Equal(1, ticket.GetComponent<tk2dSprite>().spriteId);
        // Taking the punched ticket through its parent moves the state to 6, and only then is the
        // heck tapped.
        Tap(ticket.transform.parent.gameObject);
        Assert.Equal(6, State(room));
        Tap(heck.gameObject);
        Host.Wait(0.6f);
        AssertSolved(95);
    }

    [Fact]
    public void Room96SlideThePictureTurnTheSafeHandleLiftTheShell()
    {
        RoomController room = Room(96);
        GameObject r = room.gameObject;
        // The picture sits at x -1.85, and the drag below slides it left to -2.5.
        Btn("Picture", r, x: -1.85f, y: 0.95f).AddComponent<Door096SlidePicture>().controller = room;
        PickedItem key = Item("Key", r, x: 3);
        key.GetComponent<Collider>().enabled = false;
        Door096Shell shell = Btn("Shell", r, x: -1.73f, y: 0.45f).AddComponent<Door096Shell>();
        shell.GetComponent<Collider>().enabled = false;
        shell.controller = room;
        shell.key = key.gameObject;
        GameObject handle = Btn("Handle", r, x: 1, y: -1, onDown: "OnDown", onRelease: "OnRelease");
        // The safe handle starts at 82 degrees around z.
        handle.transform.localEulerAngles = new Vector3(0, 0, 82);
        Door096Handler handler = handle.AddComponent<Door096Handler>();
        handler.controller = room;
        handler.safeDoor = Obj("SafeDoor", r);
        handler.openDoor = Obj("OpenDoor", r);
        handler.shell = shell.gameObject;
        Btn("DoorLock", r, "OpenThisDoor", 0, 3).AddComponent<Door096OpenThisDoor>().controller = room;
        Play(room);
        Host.Drag(GameObject.Find("Picture"), new Vector3(-2.5f, 0.95f, 0));
        Host.Wait(0.6f);
        Assert.Equal(2, State(room));
        Host.Down(handle);
        // The pointer moves to (1, 0), straight above the handle at (1, -1). The angle is asserted
        // to stay at 82, so this move does not turn the handle.
        Host.Move(new Vector3(1, 0, 0));
        Host.Step();
        Assert.Equal(82f, handle.transform.eulerAngles.z, 2);
        // Moving to (1.17, -1.98) and releasing turns the handle. The 1.6 second wait lets the
        // safe open to state 3.
        Host.Move(new Vector3(1.17f, -1.98f, 0));
        Host.Step();
        Host.Up();
        Host.Wait(1.6f);
        Assert.Equal(3, State(room));
        // The shell is lifted from y 0.45 to y 1. Its collider was off at setup and is only usable
        // after the safe opens.
        Host.Drag(shell.gameObject, new Vector3(-1.73f, 1, 0));
        Host.Wait(0.6f);
        Assert.Equal(4, State(room));
        Use(key);
        Tap(GameObject.Find("DoorLock"));
        AssertSolved(96);
    }

    [Fact]
    public void Room97PowerTheRobotWithTheBatteryAndEnterItsCode()
    {
        RoomController room = Room(97);
        GameObject r = room.gameObject;
        PickedItem battery = Item("BatteryItem", r, x: 2);
        // The battery begins inactive and is used only after the player object has been tapped.
        battery.gameObject.SetActive(false);
        Door097Player player = Btn("Player", r, "OpenPlayer", 2).AddComponent<Door097Player>();
        player.batteryItem = battery.gameObject;
        Door097Robot robot = Btn("Robot", r, "AddedBattery", -2).AddComponent<Door097Robot>();
        robot.gameObject.AddComponent<Renderer>().enabled = false;
        robot._light = Obj("RobotLight", r);
        robot.number = Obj("Number", r);
        Scene.Sprite(robot.number, "Number", "Number").color = new Color(1, 1, 1, 0);
        robot.particles = Obj("Particles", r);
        robot.particles.SetActive(false);
        Door097KeyboardEventsHandler handler = r.AddComponent<Door097KeyboardEventsHandler>();
        handler._light = robot._light;
        handler.number = robot.number;
        handler.particles = robot.particles;
        GameObject button = Btn("KeypadButton", r, x: 3, y: 3);
        Door097KeyboardButton keypadButton = button.AddComponent<Door097KeyboardButton>();
        keypadButton.controller = room;
        keypadButton.keyboardController = handler.keyboardController = Keypad(r, "97");
        Play(room);
        // Tapping the robot before the battery is added leaves its renderer disabled.
        Tap(robot.gameObject);
        Assert.False(robot.GetComponent<Renderer>().enabled);
        Tap(player.gameObject);
        Use(battery);
        Tap(robot.gameObject);
        Host.Wait(2.5f);
        // After 2.5 seconds the robot's number sprite is fully opaque, with alpha moving from 0 to
        // 1.
        Assert.Equal(1f, robot.number.GetComponent<tk2dSprite>().color.a);
        Tap(button);
        Host.Step();
        Enter(handler.keyboardController, "97");
        AssertSolved(97);
    }

    [Fact]
    public void Room98MoveTheBushOpenTheWindowUnlockTheShield()
    {
        RoomController room = Room(98);
        GameObject r = room.gameObject;
        PickedItem key = Item("Key", r, x: 3);
        key.GetComponent<Collider>().enabled = false;
        Door098Bush bush = Btn("Bush", r, x: -1.85f, y: -1.52f).AddComponent<Door098Bush>();
        bush.controller = room;
        Door098OpenWindow window = Btn("Window", r, x: 2, y: 0.24f).AddComponent<Door098OpenWindow>();
        window.GetComponent<Collider>().enabled = false;
        window.controller = room;
        window.key = key.gameObject;
        bush.window = window.gameObject;
        Door098Shield shield = Btn("Shield", r, "OpenShield", 0, 3).AddComponent<Door098Shield>();
        shield.gameObject.AddComponent<Renderer>();
        shield.controller = room;
        shield.openedShield = Obj("OpenedShield", r);
        Play(room);
        // Tapping the shield at the start does not solve the room, which AssertShut checks.
        Tap(shield.gameObject);
        AssertShut(98);
        Host.Drag(bush.gameObject, new Vector3(-2.5f, -1.52f, 0));
        Host.Wait(0.6f);
        Assert.Equal(2, State(room));
        Host.Drag(window.gameObject, new Vector3(2, 1, 0));
        Host.Wait(0.6f);
        Assert.Equal(3, State(room));
        Use(key);
        // The key unlocks the shield, and 0.7 seconds later the room is in state 5. The second tap
        // then solves it.
        Tap(shield.gameObject);
        Host.Wait(0.7f);
        Assert.Equal(5, State(room));
        Tap(shield.gameObject);
        AssertSolved(98);
    }

    [Fact]
    public void Room99TiltTheStoneThrowItAtTheCrowSetTheJewel()
    {
        RoomController room = Room(99);
        GameObject r = room.gameObject;
        PickedItem stone = Item("Stone", r, x: -1, y: -2);
        stone.GetComponent<Collider>().enabled = false;
        stone.gameObject.AddComponent<Door099SStone>().roomController = room;
        Door099Crow crow = Btn("Crow", r, "TouchCrow", 1, 1).AddComponent<Door099Crow>();
        crow.controller = room;
        crow.flyingCrow = Obj("FlyingCrow", r);
        crow.flyingCrow.SetActive(false);
        PickedItem jewel = Item("JewelItem", r, x: 1, y: 1);
        jewel.GetComponent<Collider>().enabled = false;
        jewel.gameObject.SetActive(false);
        crow.jewel = jewel.gameObject;
        PickedItem key = Item("Key", r, x: 3);
        Door099Jewel socket = Btn("Socket", r, "OpenThisDoor", -2, 2).AddComponent<Door099Jewel>();
        socket.gameObject.AddComponent<Renderer>().enabled = false;
        socket.controller = room;
        Play(room);
        // Picking up the key first places it in inventory cell 0. The later cell checks rely on
        // this.
        Tap(key.gameObject);
        Tap(crow.gameObject);
        // The crow sound is recorded by name in AudioSource.played, so the test can see it was
        // played.
        Assert.Contains("sndCrow", AudioSource.played);
        // Tilting to x = -1 for 2.1 seconds makes the stone reachable, and the room reaches state
        // 2.
        Input.acceleration = new Vector3(-1, 0, 0);
        Host.Wait(2.1f);
        Input.acceleration = Vector3.zero;
        Assert.Equal(2, State(room));
        Use(stone);
        Tap(crow.gameObject);
        Host.Wait(2.1f);
        Assert.Equal(5, State(room));
        // Once the stone is thrown, the key is still in cell 0 and cell 1 is empty, and the stone
        // object is destroyed.
        Assert.Equal(key, gameManager.GetInventoryController().cells[0].item);
        Assert.Null(gameManager.GetInventoryController().cells[1].item);
        Assert.True(stone == null);
        Use(jewel);
        Tap(socket.gameObject);
        Host.Wait(0.6f);
        AssertSolved(99);
    }

    [Fact]
    public void Room100CutTheRedLineWithTheScissors()
    {
        RoomController room = Room(100);
        GameObject r = room.gameObject;
        // The background audio source is created with a null parent, not under the room.
        AudioSource background = Obj("BackgroundAudio", null).AddComponent<AudioSource>();
        PickedItem scissors = Item("Scissors", r, x: 3, onClick: "OnUp");
        Scene.Sprite(scissors.gameObject, "Scissors", "Scissors", "ScissorsItem");
        scissors.gameObject.AddComponent<Door100Scissors>();
        Door100RedLine line = Btn("RedLine", r, "CutRedLine").AddComponent<Door100RedLine>();
        Scene.Sprite(line.gameObject, "RedLine", "RedLine");
        line.controller = room;
        line.headAnimator = Obj("Head", r).AddComponent<Animator>();
        line.pawAnimator = Obj("Paw", r).AddComponent<Animator>();
        line.headAnimator.enabled = line.pawAnimator.enabled = false;
        line.sound = Obj("Music", r);
        // The music starts silent and inactive.
        line.sound.AddComponent<AudioSource>().volume = 0;
        line.sound.SetActive(false);
        Play(room);
        // After 1.5 seconds the background volume is 0, the music volume is 0.6 (checked to one
        // decimal) and the head animator is running.
        Host.Wait(1.5f);
        Assert.Equal(0f, background.volume);
        Assert.Equal(0.6f, line.sound.GetComponent<AudioSource>().volume, 1);
        Assert.True(line.headAnimator.enabled);
        // Tapping the red line without scissors leaves its alpha at 1.
        Tap(line.gameObject);
        Assert.Equal(1f, line.GetComponent<tk2dSprite>().color.a);
        Use(scissors);
        // Using the scissors switches their sprite id to 1.
        Assert.Equal(1, scissors.GetComponent<tk2dSprite>().spriteId);
        Tap(line.gameObject);
        Host.Wait(0.6f);
        // Cutting with the scissors fades the line to alpha 0 and destroys the scissors.
        Assert.Equal(0f, line.GetComponent<tk2dSprite>().color.a);
        Assert.True(scissors == null);
    }
}
