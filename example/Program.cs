// The start: plays the engine's part for a short game. It builds what the scene would hold, runs
// frames, taps Continue, solves room 8 with its buttons, goes through the open door into room 9
// and prints what happens. Progress is saved; the next run continues at the saved room, and
// "--new" starts over. This scene holds rooms 8 and 9 only, so a new game starts as if the rooms
// before 8 were done.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (Array.IndexOf(args, "--new") >= 0 && File.Exists(PlayerPrefs.path))
        {
            File.Delete(PlayerPrefs.path);
        }
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 0) == 0)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 8);
        }
        GameManager gameManager = Scene.BuildGame();
        Door008Controller room8 = Scene.BuildRoom8(gameManager);
        Scene.BuildRoom9(gameManager);
        Host.Step();
        Console.WriteLine("Saved room: " + PlayerPrefs.GetInt("LastOpenedRoomID", 1));

        Console.WriteLine("Tap Continue");
        Host.Tap(GameObject.Find("Continue"));
        Console.WriteLine("Room " + gameManager.GetActiveRoomId() + " on screen, door state " + gameManager.GetDoorState());
        if (gameManager.GetActiveRoomId() != 8)
        {
            return;
        }

        Animator tutorial = room8.controller.tutorialAnimator;
        foreach (int button in new[] { 1, 3 })
        {
            Console.WriteLine("Tap button " + button);
            Host.Tap(room8.button[button]);
            Console.WriteLine("  tutorial state " + tutorial.GetInteger("State") + ", lamps lit " + Array.FindAll(room8.lamps, lamp => lamp.activeSelf).Length + " of 6");
        }
        Console.WriteLine("Room 8 solved: door state " + gameManager.GetDoorState() + ", saved room " + PlayerPrefs.GetInt("LastOpenedRoomID", 1) + ", Room009State " + PlayerPrefs.GetInt("Room009State", 0));

        Console.WriteLine("Tap the open doorway");
        Host.Tap(GameObject.Find("Doorway8"));
        Console.WriteLine("Room " + gameManager.GetActiveRoomId() + " reached, door state " + gameManager.GetDoorState());
    }
}
