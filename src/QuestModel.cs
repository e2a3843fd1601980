/*
 * Holds a quest's saved state: its settings, a list of pending dialogs, the reward item chosen at
 * creation, and the current stage index with a progress counter for that stage. The constructor
 * resolves the reward once. It generates a missing item or rarity from the village's highest-level
 * dungeon, then sets StageIndex to 0 so the first stage gets a fresh goal. Controllers advance
 * StageIndex, and moving it past the last stage leaves Goal and CurrentStage null.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class QuestModel : BaseModel
{
    private SettingsValue<QuestSettings> settings;
    private List<SettingsValue<DialogSettings>> dialogs;
    private GoalModel goal;
    private ItemModel rewardItem;
    /// <summary>
    /// Stays -1 only until the constructor assigns 0 through the property.
    /// </summary>
    private int stageIndex = -1;

    public QuestModel(QuestSettings questSettings)
    {
        settings = new SettingsValue<QuestSettings>(questSettings);
        dialogs = new List<SettingsValue<DialogSettings>>();
        switch (questSettings.Reward.Type)
        {
            case QuestSettings.QuestReward.ItemType.None:
                break;
            case QuestSettings.QuestReward.ItemType.Consumable:
                ItemSettings item = questSettings.Reward.Item;
                if (item == null)
                {
                    // With no configured item, a scroll is generated for the level of the
                    // highest-level dungeon.
                    item = DangeonModel.GenerateScroll(Game.Village.GetMaximumLevelDangeon().Model.Dangeon.Level);
                }
                rewardItem = new ItemModel(item, null, null, false);
                break;
            case QuestSettings.QuestReward.ItemType.Equipment:
                DangeonModel d = null;
                item = questSettings.Reward.Item;
                if (item == null)
                {
                    // d starts null, so the dungeon is looked up here and then reused by the
                    // rarity step below.
                    d = d != null ? d : Game.Village.GetMaximumLevelDangeon().Model.Dangeon;
                    item = d.GenerateItem(Game.Model.CurrentHero.HeroSettings.ItemChances);
                }
                RaritySettings rarity = null;
                if (questSettings.Reward.Rarity > 0)
                {
                    // Reward.Rarity is 1-based and clamped to the last entry: with three rarities,
                    // 1 picks index 0 and 5 picks min(4, 2) = 2.
                    rarity = Game.Settings.Rarities[Mathf.Min(questSettings.Reward.Rarity - 1, Game.Settings.Rarities.Length - 1)];
                }
                // Reached when Rarity is 0 or less, or when the entry looked up is null. The
                // dungeon's generated rarity is used instead, falling back to the first rarity.
                if (rarity == null)
                {
                    d = d != null ? d : Game.Village.GetMaximumLevelDangeon().Model.Dangeon;
                    rarity = d.GenerateRarity(item);
                    if (rarity == null)
                    {
                        rarity = Game.Settings.Rarities[0];
                    }
                }
                // If item is still null here, the quest gets no reward item.
                if (item != null)
                {
                    rewardItem = new ItemModel(item, rarity, questSettings.Reward.Skill, false);
                }
                break;
            default:
                throw new System.Exception();
        }
        StageIndex = 0;
    }

    public QuestSettings Settings
    {
        get { return settings.Value; }
    }

    public int StageIndex
    {
        get { return stageIndex; }
        set
        {
            stageIndex = value;
            // Each in-range assignment replaces the goal with a new GoalModel, so progress
            // restarts at 0 for every stage.
            if (stageIndex >= 0 && stageIndex < Settings.Items.Count)
            {
                goal = new GoalModel();
            }
            else
            {
                goal = null;
            }
        }
    }

    public QuestSettings.Item CurrentStage
    {
        get
        {
            if (stageIndex >= 0 && stageIndex < Settings.Items.Count)
            {
                return Settings.Items[stageIndex];
            }
            return null;
        }
    }

    public void AddDialog(DialogSettings dialog)
    {
        dialogs.Add(new SettingsValue<DialogSettings>(dialog));
    }

    public void RemoveDialog(DialogSettings dialog)
    {
        for (int i = 0; i < dialogs.Count; i++)
        {
            if (dialogs[i].Value == dialog)
            {
                dialogs.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Dialogs are served in the order they were added: the earliest stays active until
    /// RemoveDialog takes it out, and RemoveDialog removes only the first matching entry.
    /// </summary>
    public DialogSettings ActiveDialog
    {
        get
        {
            if (dialogs.Count == 0) return null;
            return dialogs[0].Value;
        }
    }

    public GoalModel Goal
    {
        get { return goal; }
    }

    public ItemModel RewardItem
    {
        get { return rewardItem; }
    }
}
