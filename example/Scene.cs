using UnityEngine;

/// <summary>
/// Builds what the game's scene would hold: the camera, the GameManager object with the menu and
/// the inventory, and rooms with the scripts wired as their public fields and UI messages expect.
/// A room is built inactive and switched on once wired, so its OnEnable sees its fields.
/// </summary>
public static class Scene
{
    public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>An object that takes taps: a collider and a tk2d UI item, sending onClick (and onDown, onRelease) to target, or to itself.</summary>
    public static GameObject Button(string name, GameObject parent, GameObject target = null, string onClick = "", float x = 0, float y = 0, string onDown = "", string onRelease = "")
    {
        GameObject go = Make(name, parent, x, y);
        go.AddComponent<Collider>();
        tk2dUIItem item = go.AddComponent<tk2dUIItem>();
        item.sendMessageTarget = target ?? go;
        item.SendMessageOnClickMethodName = onClick;
        item.SendMessageOnDownMethodName = onDown;
        item.SendMessageOnReleaseMethodName = onRelease;
        return go;
    }

    /// <summary>Gives the object a sprite from a collection of names in id order, showing the first name given as current.</summary>
    public static tk2dSprite Sprite(GameObject go, string current, params string[] names)
    {
        tk2dSprite sprite = go.AddComponent<tk2dSprite>();
        sprite.spriteNames = names;
        sprite.SetSprite(current);
        return sprite;
    }

    /// <summary>The camera, the GameManager with its inventory of cells, the main menu (Continue, Levels) and the levels menu.</summary>
    public static GameManager BuildGame(int cellCount = 6)
    {
        Make("Camera").tag = "MainCamera";
        GameObject.FindGameObjectWithTag("MainCamera").AddComponent<Camera>();
        GameObject root = Make("GameManager");
        root.tag = "GameManager";
        GameManager gameManager = root.AddComponent<GameManager>();
        gameManager.inventoryAnimator = Make("InventoryAnimator", root).AddComponent<Animator>();
        GameObject inventory = Make("Inventory", root, 0, -4);
        gameManager.inventoryController = inventory.AddComponent<InventoryController>();
        gameManager.inventoryController.cells = new InventoryCell[cellCount];
        for (int i = 0; i < cellCount; i++)
        {
            GameObject cell = Button("Cell" + (i + 1), inventory, x: i * 1.2f - 3);
            cell.tag = cell.name;
            gameManager.inventoryController.cells[i] = cell.AddComponent<InventoryCell>();
        }

        MenuController menu = root.AddComponent<MenuController>();
        menu.mainMenu = Make("MainMenu", root);
        menu.levelsMenu = Make("LevelsMenu", root);
        menu.levelsMenu.SetActive(false);
        Button("Continue", menu.mainMenu, y: 1).AddComponent<MenuContinueButton>().menuController = menu;
        Button("Levels", menu.mainMenu, y: -1).AddComponent<MenuLevelsButton>().menuController = menu;
        return gameManager;
    }

    /// <summary>
    /// A room's root, built inactive at the scene's origin: the RoomController with its
    /// tutorial animator and its door, and the doorway region whose tap goes through the open door.
    /// </summary>
    public static RoomController Room(GameManager gameManager, int roomId)
    {
        GameObject root = Make("Room" + roomId);
        root.SetActive(false);
        RoomController room = root.AddComponent<RoomController>();
        room.roomId = roomId;
        room.tutorialAnimator = Make("Tutorial", root, 20).AddComponent<Animator>();
        room.door = Make("Door", root, 0, 2);
        Button("Doorway" + roomId, root, root, "GoThroughDoor", 0, 2);
        System.Array.Resize(ref gameManager.rooms, gameManager.rooms.Length + 1);
        gameManager.rooms[gameManager.rooms.Length - 1] = room;
        return room;
    }

    /// <summary>
    /// Room 8: six buttons, each flipping its set of the six lamps. Buttons 1 and 3 together light
    /// them all; sprite id 9 is "ButtonAction".
    /// </summary>
    public static Door008Controller BuildRoom8(GameManager gameManager)
    {
        RoomController room = Room(gameManager, 8);
        Door008Controller controller = room.gameObject.AddComponent<Door008Controller>();
        controller.controller = room;
        controller.lamps = new GameObject[6];
        controller.button = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            controller.lamps[i] = Make("Lamp" + i, room.gameObject, i - 2.5f, 1);
            controller.lamps[i].SetActive(false);
        }
        int[][] flips = { new[] { 0, 1 }, new[] { 0, 2, 4 }, new[] { 2, 3 }, new[] { 1, 3, 5 }, new[] { 4, 5 }, new[] { 0, 5 } };
        for (int i = 0; i < 6; i++)
        {
            GameObject button = Button("Button" + i, room.gameObject, null, "ActivityLamp", i - 2.5f, -1);
            Sprite(button, "Button", "", "", "", "", "", "", "", "", "Button", "ButtonAction");
            Door008Button script = button.AddComponent<Door008Button>();
            script.button = button;
            script.controller = controller;
            script.lamps = System.Array.ConvertAll(flips[i], lamp => controller.lamps[lamp]);
            controller.button[i] = button;
        }
        room.gameObject.SetActive(true);
        return controller;
    }

    /// <summary>
    /// Room 9: the wheel turned by the Left and Right arrows, the lever that checks it, and the
    /// four animals whose shadows (ids 6, 8, 12, 15) turn into pictures (ids 5, 7, 14, 10).
    /// </summary>
    public static Door009Controller BuildRoom9(GameManager gameManager)
    {
        RoomController room = Room(gameManager, 9);
        string[] names = { "", "", "", "", "", "Panda", "PandaShadow", "Coconut", "CoconutShadow", "", "Cake", "", "RabbitShadow", "", "Rabbit", "CakeShadow", "LeverUp", "LeverBottom" };
        GameObject wheel = Make("Wheel", room.gameObject);
        Door009Controller controller = room.gameObject.AddComponent<Door009Controller>();
        Door009Wheel wheelScript = room.gameObject.AddComponent<Door009Wheel>();
        controller.controller = wheelScript.controller = room;
        controller.wheel = wheelScript.wheel = wheel;
        controller.panda = wheelScript.panda = Sprite(Make("Panda", wheel, 1), "PandaShadow", names).gameObject;
        controller.cocount = wheelScript.cocount = Sprite(Make("Coconut", wheel, 0, 1), "CoconutShadow", names).gameObject;
        controller.rabbit = wheelScript.rabbit = Sprite(Make("Rabbit", wheel, -1), "RabbitShadow", names).gameObject;
        controller.cake = wheelScript.cake = Sprite(Make("Cake", wheel, 0, -1), "CakeShadow", names).gameObject;
        controller.game = Make("Game", room.gameObject, 0, 3);
        Button("Left", room.gameObject, room.gameObject, "Left", -3, -3);
        Button("Right", room.gameObject, room.gameObject, "Right", 3, -3);
        controller.lever = Button("Lever", room.gameObject, null, "", 4, 0, "OnDown", "OnRelease");
        Sprite(controller.lever, "LeverBottom", names);
        Door009Lever lever = controller.lever.AddComponent<Door009Lever>();
        lever.lever = controller.lever;
        lever.controller = controller;
        lever.wheelController = wheelScript;
        room.gameObject.SetActive(true);
        return controller;
    }
}
