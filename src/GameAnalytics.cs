/*
 * Thin layer over the devtodev Analytics API. Every public member first checks the static
 * isInitialized flag and otherwise does nothing, with IsCheater reading false, so callers need no
 * guard of their own. ProgressionEvent reports dungeon runs by location, and Event sends custom
 * events with game context added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DevToDev;

public class GameAnalytics
{
    public enum ProgressionEventType { Start, Success, Failed }

    static bool isInitialized = false;

    public GameAnalytics()
    {
        if (!isInitialized)
        {
            isInitialized = true;
            if (isInitialized)
                Analytics.ApplicationVersion = Game.Settings.Build.ToString();
        }
    }

    public void Send()
    {
        if (isInitialized)
            Analytics.SendBufferedEvents();
    }

    public void ProgressionEvent(ProgressionEventType type)
    {
        if (isInitialized)
        {
            // The location key is the current building's settings name plus the level string, and
            // the difficulty is the dungeon's Complexity. Start and end reports for one level
            // therefore share a key.
            string location = Game.Model.CurrentBuilding.Settings.name + " " + DangeonController.GetLevelString(Game.Dangeon.Model.Level);

            var param = new LocationEventParams();
            param.SetDifficulty(Game.Dangeon.Model.Complexity);

            if (type == ProgressionEventType.Start)
                Analytics.StartProgressionEvent(location, param);
            else
            {
                param.SetSuccessfulCompletion(type == ProgressionEventType.Success);
                param.SetEarned(new Dictionary<string, int>() { { "Gold", Game.Model.CurrentHero.CurrentStatistics.Gold } });
                // Turns spent covers only this run: TurnsPassed 120 with BeginTurnsPassed 100
                // reports 20.
                param.SetSpent(new Dictionary<string, int>() { { "Turns", Game.Dangeon.Model.TurnsPassed - Game.Dangeon.Model.BeginTurnsPassed } });
                Analytics.EndProgressionEvent(location, param);
            }
        }
    }

    public void Event(string eventName, params Tuple<string, object>[] values)
    {
        if (isInitialized)
        {
            var param = new CustomEventParams();

            // Complexity is added only while in a dungeon; the hero name is always sent.
            if (Game.IsDangeon)
                param.AddParam("Complexity", Game.Dangeon.Model.Complexity);
            param.AddParam("Hero", Game.Model.CurrentHero.HeroSettings.name);

            foreach (var item in values)
            {
                // int, long and double keep their types. Any other value is sent as its ToString
                // text, so a float 1.5f arrives as a string, and a null Item2 throws a
                // NullReferenceException.
                if (item.Item2 is int)
                    param.AddParam(item.Item1, (int)item.Item2);
                else if (item.Item2 is long)
                    param.AddParam(item.Item1, (long)item.Item2);
                else if (item.Item2 is double)
                    param.AddParam(item.Item1, (double)item.Item2);
                else
                    param.AddParam(item.Item1, item.Item2.ToString());
            }

            Analytics.CustomEvent(eventName, param);
        }
    }

    public void SetValue(string name, object value)
    {
        if (isInitialized)
        {
            Analytics.ActiveUser.SetUserData(name, value);
        }
    }

    public void LevelUp(int level)
    {
        if (isInitialized)
        {
            Analytics.LevelUp(level);
        }
    }

    public void StartTutorial()
    {
        if (isInitialized)
        {
            Analytics.Tutorial(TutorialState.Start);
        }
    }

    public void FinishTutorial()
    {
        if (isInitialized)
        {
            Analytics.Tutorial(TutorialState.Finish);
        }
    }

    public void CancelTutorial()
    {
        if (isInitialized)
        {
            Analytics.Tutorial(TutorialState.Skipped);
        }
    }

    /// <summary>
    /// Reports a numbered tutorial step, unlike the Start, Finish and Skipped states above.
    /// </summary>
    public void ComplateTutorial(int tutorial)
    {
        if (isInitialized)
        {
            Analytics.Tutorial(tutorial);
        }
    }

    public bool IsCheater
    {
        get
        {
            return isInitialized ? Analytics.ActiveUser.Cheater : false;
        }
        set
        {
            if (isInitialized)
                Analytics.ActiveUser.Cheater = value;
        }
    }
}
