using UnityEngine;

/// <summary>
/// Opens the room 51 door once both flies are caught.
/// </summary>
public class Door051COntroller : MonoBehaviour
{

    public GameObject[] fly;

    /// <summary>
    /// fly needs at least two entries, and only the first two are checked. A caught fly is
    /// inactive.
    /// </summary>
    public void ControlFly()
    {
        //если обе мухи исчезли то открываем дверь
        if (!fly[0].activeSelf && !fly[1].activeSelf)
        {
            gameObject.GetComponent<RoomController>().OpenDoor();
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 52)
            {
                //..если открытая комната меньше чем 52, ставим значение на 52
                PlayerPrefs.SetInt("LastOpenedRoomID", 52);
            }
            //Ставим состояние комнаты на первую (ставим состояние комнаты на открыто (1)
            PlayerPrefs.SetInt("Room052State", 1);
            PlayerPrefs.Save();
        }
    }
}
