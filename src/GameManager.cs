using UnityEngine;

/// <summary>
/// The game's state, on the object tagged "GameManager": the room on screen and its door, the
/// inventory, the sound bank and the menu's Continue. Every room lives in the one scene, at the
/// same place; only the room on screen is active.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }

    /// <summary>
    /// The door of the room on screen. It is closed (0) while the room is played, which is also
    /// the idle state the menu waits for, and open (2) once the room is solved.
    /// </summary>
    public static class DoorState
    {
        public const int Closed = 0;
        public const int Idle = 0;
        public const int Open = 2;
    }

    public int MAX_ROOM = 100;
    public Animator inventoryAnimator;
    public InventoryController inventoryController;
    public RoomController[] rooms = new RoomController[0];

    // Sound bank: blank placeholders named after their fields.
    public AudioClip sndClick = new AudioClip("sndClick");
    public AudioClip sndTouch = new AudioClip("sndTouch");
    public AudioClip sndTick = new AudioClip("sndTick");
    public AudioClip sndPushToInventory = new AudioClip("sndPushToInventory");
    public AudioClip sndMagic = new AudioClip("sndMagic");
    public AudioClip sndBeep2 = new AudioClip("sndBeep2");
    public AudioClip sndTouch2 = new AudioClip("sndTouch2");
    public AudioClip sndDz = new AudioClip("sndDz");
    public AudioClip sndBeep = new AudioClip("sndBeep");
    public AudioClip sndSnake = new AudioClip("sndSnake");
    public AudioClip sndCrow = new AudioClip("sndCrow");
    public AudioClip sndBlow = new AudioClip("sndBlow");
    public AudioClip sndGlass = new AudioClip("sndGlass");
    public AudioClip sndMatches = new AudioClip("sndMatches");
    public AudioClip sndLaughter = new AudioClip("sndLaughter");
    public AudioClip fireIgnite = new AudioClip("fireIgnite");
    public AudioClip sndHey = new AudioClip("sndHey");
    public AudioClip sndChildeLaugh = new AudioClip("sndChildeLaugh");
    public AudioClip sndOwl = new AudioClip("sndOwl");
    public AudioClip sndMetal = new AudioClip("sndMetal");
    public AudioClip sndNogMetal = new AudioClip("sndNogMetal");
    public AudioClip sndRoar = new AudioClip("sndRoar");
    public AudioClip sndGun = new AudioClip("sndGun");
    public AudioClip sndStartEngine = new AudioClip("sndStartEngine");
    public AudioClip sndGenerator = new AudioClip("sndGenerator");
    public AudioClip sndClock = new AudioClip("sndClock");
    public AudioClip sndFear = new AudioClip("sndFear");
    public AudioClip sndScream = new AudioClip("sndScream");

    private int doorState = DoorState.Closed;
    private int activeRoomId;

    void Awake()
    {
        Instance = this;
    }

    public int GetDoorState()
    {
        return doorState;
    }

    public int GetActiveRoomId()
    {
        return activeRoomId;
    }

    public InventoryController GetInventoryController()
    {
        return inventoryController;
    }

    /// <summary>
    /// Resumes at the saved room; a game never saved starts in room 1.
    /// </summary>
    public void ContinueGame()
    {
        OpenRoom(PlayerPrefs.GetInt("LastOpenedRoomID", 1));
    }

    /// <summary>
    /// Makes the room the active one, with its door closed, and the only room shown.
    /// </summary>
    public void OpenRoom(int roomId)
    {
        activeRoomId = roomId;
        doorState = DoorState.Closed;
        foreach (RoomController room in rooms)
        {
            room.gameObject.SetActive(room.roomId == roomId);
        }
    }

    public void SetDoorState(int state)
    {
        doorState = state;
    }
}
