/*
 * Describes one gameplay event that QuestSystem.DoGoalEvent passes to every active quest. Each
 * factory sets a fixed Type and, where needed, the related unit, character or quest item with its
 * count.
 */
using UnityEngine;

public class GoalEvent
{
    #region Поля
    public int Count;
    #endregion

    #region Свойства
    public GoalEventType Type { get; private set; }
    public UnitSettings Unit { get; private set; }
    public CharacterSettings Character { get; private set; }
    public QuestItemSettings QuestItem { get; private set; }
    /// <summary>
    /// Unlike the other properties, Result has a public setter, so code that receives the event can
    /// write a value back into it.
    /// </summary>
    public int Result { get; set; }
    #endregion

    #region Методы
    /// <summary>
    /// The private constructor makes every event come from a factory, and Type cannot change
    /// afterwards.
    /// </summary>
    private GoalEvent(GoalEventType type)
    { 
        Type = type;
    }

    public static GoalEvent KillMonster(UnitSettings unit)
    {
        GoalEvent e = new GoalEvent(GoalEventType.KillMonster);
        e.Unit = unit;
        return e;
    }

    public static GoalEvent TalkTo(CharacterSettings character)
    {
        GoalEvent e = new GoalEvent(GoalEventType.TalkTo);
        e.Character = character;
        return e;
    }

    public static GoalEvent PlayerMoved()
    {
        return new GoalEvent(GoalEventType.PlayerMoved);
    }

    public static GoalEvent TestPlayerMove()
    {
        return new GoalEvent(GoalEventType.TestPlayerMove);
    }

    public static GoalEvent BreakBarrel()
    {
        return new GoalEvent(GoalEventType.BreakBarrel);
    }

    /// <summary>
    /// The only factory that sets Count. For other event types Count stays 0.
    /// </summary>
    public static GoalEvent SetQuestItemCount(QuestItemSettings questItem, int count)
    {
        GoalEvent e = new GoalEvent(GoalEventType.SetQuestItemCount);
        e.QuestItem = questItem;
        e.Count = count;
        return e;
    }

    public enum GoalEventType
    {
        KillMonster,
        TalkTo,
        BreakBarrel,
        SetQuestItemCount,
        PlayerMoved,
        TestPlayerMove
    }
    #endregion
}
