// Stand-in for the devtodev analytics plug-in (namespace DevToDev): nothing is sent anywhere; each
// call logs what it is given, and the user's cheater flag is kept so it reads back.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DevToDev
{
    public static class TutorialState
    {
        public const int Start = -1;
        public const int Finish = -2;
        public const int Skipped = 0;
    }

    /// <summary>The parameters of an event, as text.</summary>
    public class EventParams
    {
        internal readonly List<string> values = new List<string>();
        public override string ToString() { return "{" + string.Join(", ", values) + "}"; }
    }

    public class LocationEventParams : EventParams
    {
        public void SetDifficulty(int difficulty) { values.Add("difficulty " + difficulty); }
        public void SetSuccessfulCompletion(bool successful) { values.Add(successful ? "successful" : "failed"); }
        public void SetEarned(Dictionary<string, int> earned) { values.Add("earned " + string.Join(" ", earned.Select(e => e.Key + " " + e.Value))); }
        public void SetSpent(Dictionary<string, int> spent) { values.Add("spent " + string.Join(" ", spent.Select(e => e.Key + " " + e.Value))); }
    }

    public class CustomEventParams : EventParams
    {
        public void AddParam(string key, int value) { values.Add(key + " " + value); }
        public void AddParam(string key, long value) { values.Add(key + " " + value); }
        public void AddParam(string key, double value) { values.Add(key + " " + value); }
        public void AddParam(string key, string value) { values.Add(key + " " + value); }
    }

    public class UserProfile
    {
        bool cheater;
        public bool Cheater { get { return cheater; } set { cheater = value; Debug.Log("DevToDev: cheater " + value); } }
        public void SetUserData(string key, object value) { Debug.Log("DevToDev: user " + key + " = " + value); }
    }

    public static class Analytics
    {
        public static string ApplicationVersion { get; set; }
        public static UserProfile ActiveUser { get; } = new UserProfile();

        /// <summary>
        /// Nothing is queued in this stub, so this call does nothing; the devtodev plug-in sends
        /// the events it has buffered.
        /// </summary>
        public static void SendBufferedEvents() { }
        public static void StartProgressionEvent(string location, LocationEventParams param) { Debug.Log("DevToDev: start " + location + " " + param); }
        public static void EndProgressionEvent(string location, LocationEventParams param) { Debug.Log("DevToDev: end " + location + " " + param); }
        public static void CustomEvent(string eventName, CustomEventParams param) { Debug.Log("DevToDev: event " + eventName + " " + param); }
        public static void LevelUp(int level) { Debug.Log("DevToDev: level up " + level); }
        public static void Tutorial(int step) { Debug.Log("DevToDev: tutorial " + step); }
    }
}
