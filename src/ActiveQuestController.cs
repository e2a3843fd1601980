/*
 * Runs one started quest on each Update. A pending dialog blocks everything else and is opened
 * once no other dialog or tutorial is showing. Otherwise one queued stage-started message is
 * shown, and then the current stage's goal is tested. When that goal is met, the stage index
 * advances, the next goal is set up and the finished stage's actions run. Game events arrive
 * through DoGoalEvent, which raises the stage's progress counter according to the goal type, and
 * CanComplated and CanFailed let other code finish or fail the quest.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActiveQuestController : BaseController
{
    /// <summary>
    /// Last-in, first-out queue of stage-started messages: Update pops at most one per call, and
    /// only while no dialog is pending.
    /// </summary>
    private Stack<QuestSettings.Item> getStageMessages = new Stack<QuestSettings.Item>();

    public ActiveQuestController(QuestModel model, bool silent = false)
    {
        Model = model;
        // silent suppresses the started message for the stage the quest is on when the controller
        // is built.
        InitGoal(silent);
    }

    public GoalController Goal { get; private set; }
    public QuestModel Model { get; private set; }

    private void InitGoal(bool silent)
    {
        // Goal stays null once all stages are passed, and also when the model has no goal.
        if (Model.Goal == null || Model.StageIndex < 0 || Model.StageIndex >= Model.Settings.Items.Count)
        {
            Goal = null;
            return;
        }

        QuestSettings.Item settings = Model.Settings.Items[Model.StageIndex];
        Goal = new GoalController(this, Model.Goal, settings.Goal);
        // Empty stages never get a started message.
        if (!silent && settings.Goal.Type != QuestSettings.QuestGoal.GoalType.Empty)
        {
            getStageMessages.Push(settings);
        }
    }

    public bool CanComplated()
    {
        // True only when every stage is passed and no dialog is still pending.
        return Model.ActiveDialog == null && Model.StageIndex >= Model.Settings.Items.Count;
    }

    public bool CanFailed(bool force = false)
    {
        // ignore if dialog opened
        if (Model.ActiveDialog != null)
        {
            return false;
        }

        // With force, the quest fails whenever no dialog is open. Without it, at least one fail
        // condition is needed and all of them must hold, so an empty list never fails.
        if (!force)
        {
            // automatically check conditions
            if (Model.Settings.FailConditions.Count > 0)
            {
                foreach (QuestSettings.QuestCondition condition in Model.Settings.FailConditions)
                {
                    if (!Game.QuestSystem.CheckCondition(condition))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    public override void Update()
    {
        base.Update();

        if (Model.ActiveDialog != null)
        {
            // Show quest dialog
            if (Dialog.OpenDialogs.Count == 0 && Game.TutorialSystem.CurrentTutorial == null)
            {
                Game.GUI.QuestDialog.Open(this);
            }
        }
        else
        {
            // check stageMessage
            if (getStageMessages.Count > 0)
            {
                QuestSettings.Item stage = getStageMessages.Pop();
                // stage.Name is used as a format string: {0} receives progress, which is 0 at the
                // start, and {1} receives the target value.
                Game.GUI.Message.ShowMessage(string.Format(Strings.Messages.QuestStageStarted, string.Format(stage.Name, 0, stage.Goal.Value)), 0);
            }

            // Check quest state
            if (Model.StageIndex < Model.Settings.Items.Count)
            {
                QuestSettings.Item currentStage = Model.Settings.Items[Model.StageIndex];
                if (IsGoalComplated(currentStage.Goal, Model.Goal))
                {
                    // Order matters here: the index moves and the next goal is created before the
                    // finished stage's actions run, so those actions see the quest already on the
                    // next stage.
                    Model.StageIndex++;
                    InitGoal(false);
                    Game.QuestSystem.DoActions(this, currentStage.Actions);
                }
                else
                {
                    Goal.Update();
                }
            }
        }
    }

    public void DoGoalEvent(GoalEvent e)
    {
        if (Model.StageIndex < Model.Settings.Items.Count)
        {
            QuestSettings.Item currentStage = Model.Settings.Items[Model.StageIndex];
            DoGoalEvent(currentStage, Model.Goal, e);
        }
    }

    /// <summary>
    /// Needs a dungeon, a goal unit and a positive Value, which is used as a radius. For example,
    /// with the player at (0,0) and a living matching enemy at (3,4) the distance is 5, so the test
    /// passes when Value is 5 or more.
    /// </summary>
    private bool TestNearMonster(QuestSettings.QuestGoal goal, Point position)
    {
        if (Game.IsDangeon && goal.Unit != null && goal.Value > 0)
        {
            List<Unit> units = Game.Dangeon.CurrentRoom.Enemies;
            foreach (Unit unit in units)
            {
                if (!unit.Model.IsDead && unit.Model.UnitSettings == goal.Unit)
                {
                    float distance = Mathf.Sqrt((position.x - unit.Model.Position.x) * (position.x - unit.Model.Position.x) +
                                                      (position.y - unit.Model.Position.y) * (position.y - unit.Model.Position.y));

                    if (distance <= goal.Value)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    private void DoGoalEvent(QuestSettings.Item stage, GoalModel goalModel, GoalEvent e)
    {
        QuestSettings.QuestGoal goal = stage.Goal;
        int prevValue = goalModel.Value;
        switch (e.Type)
        {
            case GoalEvent.GoalEventType.KillMonster:
                switch (goal.Type)
                {
                    case QuestSettings.QuestGoal.GoalType.KillMonsters:
                        // A null goal unit counts every kill.
                        if (goal.Unit == null || goal.Unit == e.Unit)
                        {
                            goalModel.Value++;
                        }
                        break;
                    case QuestSettings.QuestGoal.GoalType.CollectQuestItems:
                        // A drop needs the roll to fall below DropChance, and it only gives the
                        // hero the item. Progress for collection goals changes only through
                        // SetQuestItemCount.
                        if (goalModel.Value < goal.Value && goal.QuestItem != null && goal.DropUnit)
                        {
                            if (goal.Unit == null || goal.Unit == e.Unit)
                            {
                                if (Utils.Random.Next(100) < goal.DropChance)
                                {
                                    Game.Model.CurrentHero.AddQuestItem(goal.QuestItem);
                                    prevValue = goalModel.Value;
                                }
                            }
                        }
                        break;
                }
                break;
            case GoalEvent.GoalEventType.TalkTo:
                if (goal.Type == QuestSettings.QuestGoal.GoalType.TalkTo)
                {
                    if (goal.Character == e.Character)
                    {
                        goalModel.Value++;
                    }
                }
                break;
            case GoalEvent.GoalEventType.PlayerMoved:
                if (goal.Type == QuestSettings.QuestGoal.GoalType.NearMonster)
                {
                    if (TestNearMonster(goal, Game.Dangeon.Player.Model.Position))
                    {
                        goalModel.Value++;
                    }
                }
                break;
            // TestPlayerMove only reports through e.Result and leaves progress unchanged.
            case GoalEvent.GoalEventType.TestPlayerMove:
                if (goal.Type == QuestSettings.QuestGoal.GoalType.NearMonster)
                {
                    if (TestNearMonster(goal, Game.Dangeon.Player.Model.Position))
                    {
                        e.Result = 1;
                    }
                }
                break;
            // Barrel drops are not filtered by unit.
            case GoalEvent.GoalEventType.BreakBarrel:
                if (goal.Type == QuestSettings.QuestGoal.GoalType.CollectQuestItems)
                {
                    if (goalModel.Value < goal.Value && goal.QuestItem != null && goal.DropBarrel)
                    {
                        if (Utils.Random.Next(100) < goal.DropChance)
                        {
                            Game.Model.CurrentHero.AddQuestItem(goal.QuestItem);
                            prevValue = goalModel.Value;
                        }
                    }
                }
                break;
            case GoalEvent.GoalEventType.SetQuestItemCount:
                if (goal.Type == QuestSettings.QuestGoal.GoalType.CollectQuestItems && goal.QuestItem == e.QuestItem)
                {
                    goalModel.Value = e.Count;
                }
                break;
        }

        // No update message is shown when progress is unchanged or has reached the target, so the
        // step that completes the stage shows none.
        if (goalModel.Value != prevValue && goalModel.Value < goal.Value)
        {
            Game.GUI.Message.ShowMessage(string.Format(Strings.Messages.QuestStageUpdated, string.Format(stage.Name, goalModel.Value, goal.Value)), 0);
        }
    }

    private bool IsGoalComplated(QuestSettings.QuestGoal goal, GoalModel goalModel)
    {
        switch (goal.Type)
        {
            // Needs both that dungeon's level at or above goal.Value and the hero currently in
            // that dungeon's building; any other dungeon type throws.
            case QuestSettings.QuestGoal.GoalType.DangeonLevel:
                switch (goal.DangeonType)
                {
                    case DangeonType.Dangeon:
                        if (Game.Village.Dangeon.Model.Dangeon.Level >= goal.Value && Game.Model.CurrentBuilding == Game.Village.Dangeon.Model)
                        {
                            return true;
                        }
                        break;
                    case DangeonType.Forest:
                        if (Game.Village.Forest.Model.Dangeon.Level >= goal.Value && Game.Model.CurrentBuilding == Game.Village.Forest.Model)
                        {
                            return true;
                        }
                        break;
                    default:
                        throw new Exception();
                }
                break;
            case QuestSettings.QuestGoal.GoalType.KillMonsters:
            case QuestSettings.QuestGoal.GoalType.CollectQuestItems:
                if (goalModel.Value >= goal.Value) return true;
                break;
            case QuestSettings.QuestGoal.GoalType.TalkTo:
            case QuestSettings.QuestGoal.GoalType.NearMonster:
                // A single matching event is enough for these goal types.
                if (goalModel.Value > 0)
                {
                    return true;
                }
                break;
            case QuestSettings.QuestGoal.GoalType.Village:
                if (Game.IsVillage) return true;
                break;
            // Empty stages complete on the first check, so their actions run on the next Update.
            case QuestSettings.QuestGoal.GoalType.Empty:
                return true;
        }

        return false;
    }
}
