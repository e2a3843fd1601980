// Stand-in for the Steam platform service (the game's Steam class): there is no Steam client
// here, so each call only logs what it is given.
using UnityEngine;

public static class Steam
{
    public static void Initialize() { Debug.Log("Steam: Initialize"); }
    public static void Update() { }
    public static void Uninitialize() { Debug.Log("Steam: Uninitialize"); }
    public static void SetAchievement(string name) { Debug.Log("Steam: achievement " + name); }
    public static void SetLeaderBoardValue(string leaderBoard, int value) { Debug.Log("Steam: leaderboard " + leaderBoard + " " + value); }
}
