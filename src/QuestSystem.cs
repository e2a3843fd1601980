/*
 * Tracks the current hero's quests in two lists keyed by quest ID: passive quests that are waiting
 * to start and active quests that are in progress. Reset rebuilds both lists from the game
 * settings and from the hero's saved active, finished and failed quests. Update refreshes every
 * controller, then completes or fails active quests. DoActions runs scripted actions until one of
 * them has to wait, stores the remaining actions in Game.Model.QuestActionsList, and resumes them
 * on a later call. Completing or failing a quest moves its ID out of the hero's ActiveQuests and
 * into FinishedQuests or FailedQuests, and completion pays its rewards once per ID.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class QuestSystem
{
    #region Поля
    /// <summary>
    /// Enabled quest settings that the hero has not got as active, finished or failed when Reset
    /// runs, keyed by GetID(). StartQuest takes entries out of this list.
    /// </summary>
    SortedList<Guid, PassiveQuestController> passiveQuests = new SortedList<Guid, PassiveQuestController>();
    /// <summary>
    /// Controllers for running quests. StartQuest, ComplateQuest and FailQuest change this list
    /// together with the hero's ActiveQuests, so the two hold the same keys.
    /// </summary>
    SortedList<Guid, ActiveQuestController> activeQuests = new SortedList<Guid, ActiveQuestController>();
    #endregion

    #region Свойства
    /// <summary>
    /// Returns the field itself, so a caller that changes the returned list changes the quest
    /// state.
    /// </summary>
    public SortedList<Guid, PassiveQuestController> PassiveQuests
    {
        get { return passiveQuests; }
    }

    public SortedList<Guid, ActiveQuestController> ActiveQuests
    {
        get { return activeQuests; }
    }
    #endregion

    #region Методы
    public QuestSystem()
    {
        Reset();
    }

    /// <summary>
    /// For example, Compare(3, 5, Less) is true and Compare(3, 5, More) is false. A CompareType
    /// value not handled below gives false.
    /// </summary>
    public static bool Compare(int value1, int value2, QuestSettings.CompareType compare)
    {
        switch (compare)
        {
            case QuestSettings.CompareType.Less:
                return value1 < value2;

            case QuestSettings.CompareType.More:
                return value1 > value2;

            case QuestSettings.CompareType.Equal:
                return value1 == value2;
        }
        return false;
    }

    /// <summary>
    /// Order matters here: the three InitQuests calls strip from a copy of the settings every quest
    /// the hero already has. The enabled settings that are left become passive, and saved active
    /// models get new controllers. SortedList.Add throws if two entries share an ID.
    /// </summary>
    public void Reset()
    {
        activeQuests.Clear();
        passiveQuests.Clear();
        // The copy lets InitQuests remove entries without changing Game.Settings.Quests.
        var quests = new List<QuestSettings>(Game.Settings.Quests);
        
        InitQuests(Game.Model.CurrentHero.ActiveQuests, quests);
        InitQuests(Game.Model.CurrentHero.FinishedQuests, quests);
        InitQuests(Game.Model.CurrentHero.FailedQuests, quests);

        foreach (var q in quests)
        {
            if (q.enabled)
            {
                passiveQuests.Add(q.GetID(), new PassiveQuestController(q));
            }
        }

        foreach (var quest in Game.Model.CurrentHero.ActiveQuests)
        {
            activeQuests.Add(quest.Key, new ActiveQuestController(quest.Value, true));
        }
    }

    /// <summary>
    /// Matches a saved model to a setting by comparing model.Settings with ==. The break is needed
    /// because RemoveAt shifts the indexes, and only the first match is removed.
    /// </summary>
    void InitQuests(SortedList<Guid, QuestModel> quests, List<QuestSettings> settings)
    {
        foreach (var q in quests)
        {
            for (int i = 0; i < settings.Count; i++)
            {
                if (q.Value.Settings == settings[i])
                {
                    settings.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Finished and failed quests are stored only as ID-to-bool entries, so this overload matches
    /// on GetID() instead of on the settings object.
    /// </summary>
    void InitQuests(SortedList<Guid, bool> quests, List<QuestSettings> settings)
    {
        foreach (var q in quests)
        {
            for (int i = 0; i < settings.Count; i++)
            {
                if (q.Key == settings[i].GetID())
                {
                    settings.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Levels up to 1 always count as checkpoints. Above that, the period is the rounded room
    /// Devider plus one: Devider 4 gives period 5, so levels 5, 10 and 15 are checkpoints.
    /// </summary>
    private bool IsCheckPoint(DangeonModel dangeon)
    {
        if (dangeon.Level <= 1)
        {
            return true;
        }
        return dangeon.Level % Mathf.RoundToInt(Game.Settings.Room.Devider + 1) == 0;
      
    }

    /// <summary>
    /// Returns true only when the condition holds. Any condition type or dungeon type without a
    /// case falls through to false.
    /// </summary>
    public bool CheckCondition(QuestSettings.QuestCondition c)
    {
        switch (c.Type)
        {
            case QuestSettings.QuestCondition.ConditionType.Hero:
                {
                    // A condition with no hero set matches any hero.
                    if (c.Hero == null || Game.Model.CurrentHero.HeroSettings == c.Hero)
                    {
                        return true;
                    }
                }
                break;

            case QuestSettings.QuestCondition.ConditionType.HeroLevel:
                {
                    if (Compare(Game.Model.CurrentHero.Level, c.Value, c.CompareType))
                    {
                        return true;
                    }
                }
                break;

            case QuestSettings.QuestCondition.ConditionType.DangeonLevel:
                {
                    switch (c.DangeonType)
                    {
                        case DangeonType.Dangeon:
                            return Compare(Game.Village.Dangeon.Model.Dangeon.MaximumLevel, c.Value, c.CompareType);

                        case DangeonType.Forest:
                            return Compare(Game.Village.Forest.Model.Dangeon.MaximumLevel, c.Value, c.CompareType);
                    }
                }
                break;

            case QuestSettings.QuestCondition.ConditionType.DangeonCheckpoint:
                {
                    switch (c.DangeonType)
                    {
                        case DangeonType.Dangeon:
                            return IsCheckPoint(Game.Village.Dangeon.Model.Dangeon);

                        case DangeonType.Forest:
                            return IsCheckPoint(Game.Village.Forest.Model.Dangeon);
                    }
                }
                break;

            case QuestSettings.QuestCondition.ConditionType.QuestComplated:
                {
                    if (c.Quest != null && Game.Model.CurrentHero.FinishedQuests.ContainsKey(c.Quest.GetID()))
                    {
                        return true;
                    }
                }
                break;

            case QuestSettings.QuestCondition.ConditionType.QuestFailed:
                {
                    if (c.Quest != null && Game.Model.CurrentHero.FailedQuests.ContainsKey(c.Quest.GetID()))
                    {
                        return true;
                    }
                }
                break;

            case QuestSettings.QuestCondition.ConditionType.NearMonster:
                {
                    // Needs a dungeon scene, a unit type, a positive radius and a current room, so
                    // a radius of zero never matches. Only living enemies of the given unit type
                    // are measured.
                    if (Game.IsDangeon && c.Unit != null && c.Value > 0 && Game.Dangeon.CurrentRoom != null)
                    {
                        foreach (var unit in Game.Dangeon.CurrentRoom.Enemies)
                        {
                            if (!unit.Model.IsDead && unit.Model.UnitSettings == c.Unit)
                            {
                                // Straight-line distance on x and y. For example, the player at
                                // (0,0) and an enemy at (3,4) are 5 apart, which passes when Value
                                // is 5 or more.
                                float dist =
                                    Mathf.Sqrt((Game.Dangeon.Player.Model.Position.x - unit.Model.Position.x) * (Game.Dangeon.Player.Model.Position.x - unit.Model.Position.x) +
                                    (Game.Dangeon.Player.Model.Position.y - unit.Model.Position.y) * (Game.Dangeon.Player.Model.Position.y - unit.Model.Position.y));

                                if (dist <= c.Value)
                                {
                                    return true;
                                }
                            }
                        }
                    }                   
                }
                break;

            case QuestSettings.QuestCondition.ConditionType.TurnIndex:
                {
                    if (Game.IsDangeon)
                    {
                        // Compares TurnsPassed + 1, so with no turns passed the index is 1.
                        // Outside a dungeon the condition is false.
                        return Compare(Game.Dangeon.Model.TurnsPassed + 1, c.Value, c.CompareType);
                    }
                }
                break;
        }

        return false;
    }

    /// <summary>
    /// Resumes queued action lists in order. A list is removed when it finishes or when it has no
    /// actions left. The loop stops at the first list that has to wait again, so later lists keep
    /// waiting behind it.
    /// </summary>
    public void DoActions()
    {
        for (int i = 0; i < Game.Model.QuestActionsList.Count; i++)
        {
            bool res = DoActions(Game.Model.QuestActionsList[i].Item1, Game.Model.QuestActionsList[i].Item2);
            // A resumed list whose last action waited has already been trimmed to empty by the
            // other overload, which still returned false. The Count check drops such a list; for
            // example, a list holding only ShowComics.
            if (res || Game.Model.QuestActionsList[i].Item2.Count == 0)
            {
                Game.Model.QuestActionsList.RemoveAt(i);
                // Steps back so the entry that moved into this index after RemoveAt is not
                // skipped.
                i--;
            }
            else
            {
                break;
            }
        }
    }


    /// <summary>
    /// Runs the actions in order and returns true if all of them ran without starting a wait.
    /// activeQuest may be null, in which case Dialog actions are skipped.
    /// </summary>
    public bool DoActions(ActiveQuestController activeQuest, List<QuestSettings.QuestAction> actions)
    {
        bool waitCoroutine = false;

        for (int i = 0; i < actions.Count; i++)
        {
            QuestSettings.QuestAction a = actions[i];

            switch (a.Type)
            {
                case QuestSettings.QuestAction.ActionType.ComplateQuest:
                    {
                        ActiveQuestController quest;
                        if (activeQuests.TryGetValue(a.Quest.GetID(), out quest))
                        {
                            // Setting StageIndex to the stage count marks every stage as done
                            // before CanComplated is asked.
                            quest.Model.StageIndex = quest.Model.Settings.Items.Count;
                            if (quest.CanComplated())
                            {
                                ComplateQuest(quest);
                            }
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.ComplateStage:
                    {
                        ActiveQuestController quest;
                        if (activeQuests.TryGetValue(a.Quest.GetID(), out quest))
                        {
                            // Moves on by one stage. The quest completes only if CanComplated then
                            // agrees.
                            quest.Model.StageIndex++;
                            if (quest.CanComplated())
                            {
                                ComplateQuest(quest);
                            }
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.StartQuest:
                    {
                        PassiveQuestController quest;
                        if (passiveQuests.TryGetValue(a.Quest.GetID(), out quest))
                        {
                            StartQuest(quest);
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.FailQuest:
                    {
                        ActiveQuestController quest;
                        // The quest fails only when it is active and CanFailed(true) agrees.
                        if (activeQuests.TryGetValue(a.Quest.GetID(), out quest) && quest.CanFailed(true))
                        {
                            FailQuest(quest);
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.Dialog:
                    {
                        if (a.Dialog != null && activeQuest != null)
                        {
                            activeQuest.Model.AddDialog(a.Dialog);
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.AddQuestItem:
                    {
                        if (a.QuestItem != null)
                        {
                            // Adds Value copies one at a time. A Value of zero or less adds none.
                            for (int j = 0; j < a.Value; j++)
                            {
                                Game.Model.CurrentHero.AddQuestItem(a.QuestItem);
                            }
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.RemoveQuestItem:
                    Game.Model.CurrentHero.RemoveQuestItem(a.QuestItem);
                    break;

                case QuestSettings.QuestAction.ActionType.ShowTutorial:
                    Game.TutorialSystem.ShowTutorial(a.Tutorial, false);
                    break;

                case QuestSettings.QuestAction.ActionType.LockBuilding:
                    {
                        var b = Game.Village.GetBuilding(a.Building);
                        if (b != null)
                        {
                            b.Model.IsLock = true;
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.UnlockBuilding:
                    {
                        var b = Game.Village.GetBuilding(a.Building);
                        if (b != null)
                        {
                            b.Model.IsLock = false;
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.OpenBuilding:
                    {
                        var b = Game.Village.GetBuilding(a.Building);
                        if (b != null)
                        {
                            b.Controller.Open();
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.ShowComics:
                    {
                        Comics.LoadComics(a.Comics);
                        // Showing the comics counts as a wait, so the actions after this one are
                        // postponed.
                        waitCoroutine = true;
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.LockHero:
                    {
                        // If the locked hero is the one selected in the top-left panel, clicks the
                        // first other hero in that panel to switch selection. If there is no other
                        // hero, the selection stays.
                        var m = Game.Model.GetHeroModel(a.Hero);
                        if (m != null)
                        {
                            m.IsLock = true;
                            if (Game.GUI.LeftTop.ActiveHero.HeroModel == m)
                            {
                                foreach (var h in Game.GUI.LeftTop.Heroes)
                                {
                                    if (h.HeroModel != m)
                                    {
                                        h.OnClick();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.UnlockHero:
                    {
                        // Selects the unlocked hero by clicking its panel entry, unless that hero
                        // is already the active one.
                        var m = Game.Model.GetHeroModel(a.Hero);
                        if (m != null)
                        {
                            m.IsLock = false;
                            if (Game.GUI.LeftTop.ActiveHero.HeroModel != m)
                            {
                                foreach (var h in Game.GUI.LeftTop.Heroes)
                                {
                                    if (h.HeroModel == m)
                                    {
                                        h.OnClick();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    break;

                case QuestSettings.QuestAction.ActionType.GoVillage:
                    {
                        Game.Dangeon.Music.Stop(false);
                        Game.Settings.Sound.Ambient.Win.Play();
                        // IsEnd turns off quest actions, ends the dungeon game and opens the
                        // completion dialog. Otherwise the village is shown. Both branches count
                        // as a wait.
                        if (a.IsEnd)
                        {
                            Game.Model.DoQuestActions = false;
                            Game.Dangeon.Controller.InGame = false;
                            Game.GUI.Dangeon.ProgressDialog.OpenComplate(true);
                        }
                        else
                        {
                            Game.ShowVillage(true, true);
                        }
                        waitCoroutine = true;
                    }
                    break;
            }

            // Если действие запускает корутину, значит что дальнейшее выполнениие возможно только после одного из событий,
            // отслеживаемых самой корутиной. Запоминаем все не выполненые в этой итерации действия и сбрасываем выполнение. А далее
            // данный метод может быть вызван повторно
            if (waitCoroutine)
            {
                // If this list is already queued (a resume from the parameterless DoActions), the
                // actions already run, at indexes 0 to i, are removed from its front in place. For
                // example, [A,B,C] with B waiting (i = 1) becomes [C].
                bool saved = false;

                foreach (var item in Game.Model.QuestActionsList)
                {
                    if (item.Item2 == actions)
                    {
                        for (int j = 0; j <= i; j++)
                        {
                            actions.RemoveAt(0);
                        }
                        saved = true;
                    }
                }

                // Если список ещё не сохранён, дальнейшие действия нужно будет выполнить позже
                if (!saved)
                {
                    // A list that is not queued yet has the actions after i copied into a new
                    // queued entry with its quest; the actions argument is not changed here. For
                    // example, [A,B,C] with A waiting queues [B,C]. An empty remainder is not
                    // queued.
                    var rest = new List<QuestSettings.QuestAction>();
                    for (int j = i + 1; j < actions.Count; j++)
                    {
                        rest.Add(actions[j]);
                    }

                    if (rest.Count > 0)
                    {
                        Game.Model.QuestActionsList.Add(new Tuple<ActiveQuestController, List<QuestSettings.QuestAction>>(activeQuest, rest));
                    }
                }

                break;
            }
        }

        // false means a wait started and any remaining actions are now in the queue.
        return !waitCoroutine;
    }
    
    /// <summary>
    /// Passes the event to every active quest controller, which handles its own goals.
    /// </summary>
    public void DoGoalEvent(GoalEvent e)
    {
        foreach (var q in activeQuests)
        {
            q.Value.DoGoalEvent(e);
        }
    }

    public void Update()
    {
        // Clears the StartQuest and QuestGoal markers on every village character first, so any
        // marker still set after this call was set during it.
        foreach (var b in Game.Village.Buildings)
        {
            foreach (var c in b.Characters)
            {
                c.StartQuest = null;
                c.QuestGoal = null;
            }
        }

        foreach (var q in passiveQuests)
        { 
            q.Value.Update();
        }

        // Quests are collected and only completed or failed after the loop. ComplateQuest and
        // FailQuest remove entries from activeQuests, and changing a SortedList while enumerating
        // it throws. Completion is checked first, so a quest that can do both completes.
        List<ActiveQuestController> complate = null;
        List<ActiveQuestController> failed = null;

        foreach (var q in activeQuests)
        {
            q.Value.Update();

            if (q.Value.CanComplated())
            {
                if (complate == null)
                {
                    complate = new List<ActiveQuestController>();
                }
                complate.Add(q.Value);
            }
            else if (q.Value.CanFailed())
            {
                if (failed == null)
                {
                    failed = new List<ActiveQuestController>();
                }
                failed.Add(q.Value);
            }
        }

        if (complate != null)
        {
            foreach (var q in complate)
            {
                ComplateQuest(q);
            }
        }

        if (failed != null)
        {
            foreach (var f in failed)
            {
                FailQuest(f);
            }
        }
    }

    /// <summary>
    /// Starts when CanStart agrees or force is set, and only if the hero does not already have the
    /// quest active. Returns false in the other cases.
    /// </summary>
    public bool StartQuest(PassiveQuestController quest, bool force = false)
    {
        if (quest.CanStart() || force)
        {
            if (!Game.Model.CurrentHero.ActiveQuests.ContainsKey(quest.Settings.GetID()))
            {
                // The sound plays only for quests that have stage items.
                if (quest.Settings.Items.Count > 0)
                {
                    Game.Settings.Sound.GamePlay.AddQuest.Play();
                }

                // SortedList.Remove returns false for a missing key, so a controller that is not
                // in the passive list, such as one from the editor path, is handled.
                passiveQuests.Remove(quest.Settings.GetID());

                var m = new QuestModel(quest.Settings);
                var c = new ActiveQuestController(m);
                activeQuests.Add(m.Settings.GetID(), c);
                Game.Model.CurrentHero.ActiveQuests.Add(m.Settings.GetID(), m);

                // The start dialog is added to the model. If the quest dialog is open, the new
                // quest is also added to it.
                if (quest.Settings.StartDialog != null)
                {
                    m.AddDialog(quest.Settings.StartDialog);
                    if (Game.GUI.QuestDialog.IsOpen)
                    {
                        Game.GUI.QuestDialog.AddQuest(c);
                    }
                }
                return true;
            }
            return false;
        }
        return false;
    }


    // Старт из редактора
    public void StartQuest(QuestSettings quest)
    {
        // Finds the passive controller with these settings, or makes a new one for a quest that is
        // disabled, finished or failed. It then force-starts the quest and reports the result in a
        // message.
        if (!Game.Model.CurrentHero.ActiveQuests.ContainsKey(quest.GetID()))
        {
            PassiveQuestController q = null;
            foreach (var p in passiveQuests)
            {
                if (p.Value.Settings == quest)
                {
                    q = p.Value;
                    break;
                }
            }

            if (q == null)
            {
                q = new PassiveQuestController(quest);
            }

            // Clearing these records lets the quest run again, and lets ComplateQuest pay its
            // rewards again, because the reward depends on the ID not being in FinishedQuests.
            Game.Model.CurrentHero.FinishedQuests.Remove(quest.GetID());
            Game.Model.CurrentHero.FailedQuests.Remove(quest.GetID());

            if (StartQuest(q, true))
            {
                Game.GUI.Message.ShowMessage("Editor: Квест \"" + quest.name + "\" запущен");
            }
            else
            {
                Game.GUI.Message.ShowMessage("Editor: Квест \"" + quest.name + "\" не может быть запущен");
            }
        }
        else
        {
            Game.GUI.Message.ShowMessage("Editor: Квест \"" + quest.name + "\" уже запущен");
        }
    }

    /// <summary>
    /// Removes the quest from both active lists. Rewards are paid only when the ID first enters
    /// FinishedQuests, so completing the same ID twice pays once.
    /// </summary>
    void ComplateQuest(ActiveQuestController quest)
    {
        Guid id = quest.Model.Settings.GetID();
        activeQuests.Remove(id);
        Game.Model.CurrentHero.ActiveQuests.Remove(id);

        if (!Game.Model.CurrentHero.FinishedQuests.ContainsKey(id))
        {
            Game.Model.CurrentHero.FinishedQuests.Add(id, true);

            // XP is given only when positive, currency only when Price.Value is positive, and the
            // item only when the model has one. The achievement counter goes up by one for each
            // newly finished quest.
            if (quest.Model.Settings.Reward.XP > 0)
            {
                Game.AddCurrentHeroXP(quest.Model.Settings.Reward.XP);
            }

            if (quest.Model.Settings.Reward.Price.Value > 0)
            {
                Game.GUI.AddCurrency(quest.Model.Settings.Reward.Price);
            }

            if (quest.Model.RewardItem != null)
            {
                Game.GUI.AddItem(quest.Model.RewardItem);
            }

            Game.Model.Achievements.Quests.AddValue(1);
        }
    }

    // Завершение квеста из редактора
    public void ComplateQuest(QuestSettings quest)
    {
        // Finds the active controller with these settings and completes it without asking
        // CanComplated.
        ActiveQuestController q = null;
        foreach (var p in activeQuests)
        {
            if (p.Value.Model.Settings == quest)
            {
                q = p.Value;
                break;
            }
        }

        if (q != null)
        {
            ComplateQuest(q);
            Game.GUI.Message.ShowMessage("Editor: Квест \"" + quest.name + "\" выполнен");
        }
        else
        {
            Game.GUI.Message.ShowMessage("Editor: Квест \"" + quest.name + "\" не запущен");
        }
    }

    /// <summary>
    /// Removes the quest from both active lists and records the failure once, with no rewards. The
    /// quest does not go back to passiveQuests, and Reset leaves failed quests out, so StartQuest
    /// actions will not find it again.
    /// </summary>
    void FailQuest(ActiveQuestController quest)
    {
        Guid id = quest.Model.Settings.GetID();
        activeQuests.Remove(id);
        Game.Model.CurrentHero.ActiveQuests.Remove(id);

        if (!Game.Model.CurrentHero.FailedQuests.ContainsKey(id))
        {
            Game.Model.CurrentHero.FailedQuests.Add(id, true);      
        }
    }
    #endregion
}
