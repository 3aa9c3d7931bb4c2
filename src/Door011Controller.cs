/*
 * Steps through the room 11 tasks. Start shows the first task. Each finished task calls
 * TaskChanger, which hides the current task's body and shows the next one. Once every task reports
 * isDone, it opens the room and saves progress to room 12.
 */
using UnityEngine;

public class Door011Controller : MonoBehaviour {
    public RoomController controller;
    public GameObject[] tasks;
    int i;

	// Use this for initialization
	void Start () {
        // tasks must contain at least one entry, or Start fails at index 0.
        i = 0;
        tasks[i].SetActive(true);
    }

    public void TaskChanger()
    {
        bool check = true;
        foreach (GameObject task in tasks)
        {
            if (task.GetComponent<Door011Task>().isDone == false)
            {
                check = false;
            }
        }
        if (check)
        {
            controller.OpenDoor();
            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 12) PlayerPrefs.SetInt("LastOpenedRoomID", 12);
            PlayerPrefs.SetInt("Room012State", 1);
            PlayerPrefs.Save();
            enabled = false;
        }
        // i advances at most to 3, so tasks[3] is the last task shown. The array needs at least
        // four entries by the third call.
        if (i<3) {
            foreach (GameObject body_out in tasks[i].GetComponent<Door011Task>().body)
            {
                body_out.SetActive(false);
            }
            i++;
            tasks[i].SetActive(true);
        }
    }
}
