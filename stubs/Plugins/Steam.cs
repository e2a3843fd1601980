// Stand-in for the Steam platform service (the game's Steam class): there is no Steam client
// here, so every call is accepted and dropped.
public static class Steam
{
    public static void Initialize() { }
    public static void Update() { }
    public static void Uninitialize() { }
    public static void SetAchievement(string name) { }
    public static void SetLeaderBoardValue(string leaderBoard, int value) { }
}
