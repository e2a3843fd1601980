/*
 * Holds the player's tutorial progress: which steps are finished, keyed by Guid, plus a master
 * switch and two flags that TutorialSystem checks before offering the health-bottle and repair
 * steps.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class TutorialModel
{
    /// <summary>
    /// TutorialSystem reads only whether a key is present and writes true as the value.
    /// </summary>
    private SortedList<Guid, bool> finishedTutorials = new SortedList<Guid, bool>();

    /// <summary>
    /// When false, TutorialSystem completes each step as soon as it becomes current.
    /// </summary>
    private bool isShowTutorials = true;
    private bool isShowHealthTutorial = true;
    private bool isShowRepairTutorial = true;

    public TutorialModel()
    {

    }

    public SortedList<Guid, bool> FinishedTutorials
    {
        get
        {
            return finishedTutorials;
        }
    }

    public bool IsShowTutorials
    {
        get
        {
            return isShowTutorials;
        }
        set
        {
            isShowTutorials = value;
        }
    }

    public bool IsShowHealthTutorial
    {
        get
        {
            return isShowHealthTutorial;
        }
        set
        {
            isShowHealthTutorial = value;
        }
    }

    public bool IsShowRepairTutorial
    {
        get
        {
            return isShowRepairTutorial;
        }
        set
        {
            isShowRepairTutorial = value;
        }
    }
}
