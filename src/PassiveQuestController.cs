/*
 * Watches a quest that has not started yet. When CanStart holds, it either offers the quest
 * through its quest-giver character or starts it directly if no giver is configured.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PassiveQuestController : BaseController
{
    private CharacterController questGiver;

    public PassiveQuestController(QuestSettings settings)
    {
        Settings = settings;
        if (settings.QuestGiver != null)
        {
            questGiver = Game.Village.Controller.GetCharacter(settings.QuestGiver);
        }
    }

    public QuestSettings Settings { get; private set; }

    public bool CanStart()
    {
        // check conditions
        foreach (QuestSettings.QuestCondition condition in Settings.Conditions)
        {
            if (!Game.QuestSystem.CheckCondition(condition))
            {
                return false;
            }
        }

        // check active quest count is less then 3 (excluding for empty quests)
        bool normalQuest = false;
        // Quests whose stages are all Empty skip the three-quest cap.
        foreach (QuestSettings.Item item in Settings.Items)
        {
            if (item.Goal.Type != QuestSettings.QuestGoal.GoalType.Empty)
            {
                normalQuest = true;
                break;
            }
        }
        int activeQuests = 0;
        if (normalQuest)
        {
            // Below three active quests, the count is used as it is; at three or more, only quests
            // that cannot complete yet are counted. For example, four active quests with two
            // completable give 2, so the quest may start.
            if (Game.QuestSystem.ActiveQuests.Count < 3)
            {
                activeQuests = Game.QuestSystem.ActiveQuests.Count;
            }
            else
            {
                foreach (KeyValuePair<Guid, ActiveQuestController> quest in Game.QuestSystem.ActiveQuests)
                {
                    if (!quest.Value.CanComplated()) activeQuests++;
                }
            }
        }

        return activeQuests < 3;
    }

    public override void Update()
    {
        base.Update();
        if (CanStart())
        {
            // If a giver is configured but the lookup found no character, the quest is neither
            // offered nor started.
            if (questGiver != null)
            {
                questGiver.StartQuest = this;
            }
            else if (Settings.QuestGiver == null)
            {
                // start quest
                if (Settings.StartDialog == null || Settings.IsAutoStart)
                {
                    // Without a giver, the quest starts only when there is no start dialog or
                    // IsAutoStart is set.
                    Game.QuestSystem.StartQuest(this, false);
                }
            }
        }
    }
}
