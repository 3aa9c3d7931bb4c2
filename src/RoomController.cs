using UnityEngine;

/// <summary>
/// One room: its number, its tutorial hint and its exit door.
/// </summary>
public class RoomController : MonoBehaviour
{
    public int roomId;
    public Animator tutorialAnimator;
    /// <summary>The closed door, hidden when it opens.</summary>
    public GameObject door;

    /// <summary>
    /// Opens the exit door: the door state becomes 2 at once, as the rooms check right after.
    /// </summary>
    public void OpenDoor()
    {
        if (door != null)
        {
            door.SetActive(false);
        }
        GameManager.Instance.SetDoorState(GameManager.DoorState.Open);
    }

    /// <summary>
    /// The tap on the open doorway (the scene's level-switch region sends it): the player goes
    /// through into the next room.
    /// </summary>
    public void GoThroughDoor()
    {
        GameManager gameManager = GameManager.Instance;
        if (gameManager.GetActiveRoomId() == roomId && gameManager.GetDoorState() == GameManager.DoorState.Open)
        {
            gameManager.OpenRoom(roomId + 1);
        }
    }
}
