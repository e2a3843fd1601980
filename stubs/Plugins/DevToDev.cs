// Stand-in for the devtodev analytics plug-in (namespace DevToDev): every call is accepted and
// dropped; only the user's cheater flag is kept so it reads back.
using System.Collections.Generic;

namespace DevToDev
{
    public static class TutorialState
    {
        public const int Start = -1;
        public const int Finish = -2;
        public const int Skipped = 0;
    }

    public class LocationEventParams
    {
        public void SetDifficulty(int difficulty) { }
        public void SetSuccessfulCompletion(bool successful) { }
        public void SetEarned(Dictionary<string, int> earned) { }
        public void SetSpent(Dictionary<string, int> spent) { }
    }

    public class CustomEventParams
    {
        public void AddParam(string key, int value) { }
        public void AddParam(string key, long value) { }
        public void AddParam(string key, double value) { }
        public void AddParam(string key, string value) { }
    }

    public class UserProfile
    {
        public bool Cheater { get; set; }
        public void SetUserData(string key, object value) { }
    }

    public static class Analytics
    {
        public static string ApplicationVersion { get; set; }
        public static UserProfile ActiveUser { get; } = new UserProfile();

        public static void SendBufferedEvents() { }
        public static void StartProgressionEvent(string location, LocationEventParams param) { }
        public static void EndProgressionEvent(string location, LocationEventParams param) { }
        public static void CustomEvent(string eventName, CustomEventParams param) { }
        public static void LevelUp(int level) { }
        public static void Tutorial(int step) { }
    }
}
