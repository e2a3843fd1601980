/*
 * Defines a quest: who gives it, its start dialog, its start and fail conditions, a reward, and an
 * ordered list of stages, each with a dungeon target, a goal and actions. Conditions, actions and
 * goals are flat records with one field for each kind of target, and their Type enum decides which
 * of those fields is meaningful. Stage names and descriptions are localized through Game.GetString
 * under Quests/ plus the stage ID, with the stored text passed as the second argument, the same
 * scheme dialog entries use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class QuestSettings : BaseSettings
{
    [Serializable]
    public class QuestItem
    {
        public CharacterSettings Character;

        public string MainText;

        /// <summary>
        /// The default is OK, the same text CharacterDefaultPhrase returns when it has no answers.
        /// </summary>
        public string Answer = "OK";
    }

    [Serializable]
    public class QuestCondition
    {
        public enum ConditionType
        {
            Hero,
            HeroLevel,
            DangeonLevel,
            HeroAttribute,
            QuestComplated,
            NearMonster,
            DangeonCheckpoint,
            QuestFailed,
            TurnIndex,
        }

        public ConditionType Type;
        public HeroSettings Hero;
        public int Value;
        public CompareType CompareType;
        public DangeonType DangeonType;
        public QuestSettings Quest;
        public UnitSettings Unit;
    }

    /// <summary>
    /// Dialog entries reuse this type for their Actions list, so a new action type also becomes
    /// available in dialogs.
    /// </summary>
    [Serializable]
    public class QuestAction
    {
        public enum ActionType
        {
            ComplateQuest,
            FailQuest,
            StartQuest,
            Dialog,
            AddQuestItem,
            RemoveQuestItem,
            ComplateStage,
            ShowTutorial,
            LockBuilding,
            UnlockBuilding,
            OpenBuilding,
            ShowComics,
            LockHero,
            UnlockHero,
            GoVillage,
        }

        public ActionType Type;
        public int Value;
        public QuestSettings Quest;
        public DialogSettings Dialog;
        public QuestItemSettings QuestItem;
        public TutorialSettings Tutorial;
        public BuildingSettings Building;
        public ComicsSettings Comics;
        public HeroSettings Hero;
        public bool IsEnd;
    }

    [Serializable]
    public class QuestGoal
    {
        public enum GoalType
        {
            KillMonsters,
            DangeonLevel,
            TalkTo,
            NearMonster,
            CollectQuestItems,
            Village,
            Empty,
        }

        public GoalType Type;
        public int Value;
        public DangeonType DangeonType;
        public UnitSettings Unit;
        public CharacterSettings Character;
        public DialogSettings Dialog;
        public QuestItemSettings QuestItem;
        public bool DropBarrel;
        public bool DropUnit;
        public int DropChance;
    }

    public enum CompareType
    {
        More,
        Less,
        Equal,
    }

    [Serializable]
    public class QuestReward
    {
        public enum ItemType
        {
            None,
            Equipment,
            Consumable,
        }

        public int XP;

        /// <summary>
        /// FormerlySerializedAs lets assets saved with the old Gold field load into price.
        /// </summary>
        [FormerlySerializedAs("Gold")]
        [SerializeField]
        private int price;

        [SerializeField]
        private Currency currency;

        public ItemType Type;

        public ItemSettings Item;

        public int Rarity;

        public SkillSettings Skill;

        /// <summary>
        /// A new Price is built from price and currency on every read. Because Price is a struct,
        /// changing the returned copy never changes these fields.
        /// </summary>
        public Price Price
        {
            get { return new Price(price, currency); }
        }
    }

    /// <summary>
    /// One stage of the quest, with stages kept in the order of Items.
    /// </summary>
    [Serializable]
    public class Item
    {
        [FormerlySerializedAs("Name")]
        [SerializeField]
        private string name = string.Empty;

        [FormerlySerializedAs("Description")]
        [SerializeField]
        private string description = string.Empty;

        [HideInInspector]
        public string ID = string.Empty;

        public DangeonSettings Dangeon;

        public DangeonType DangeonType;

        public int LevelsFromCheckpoint;

        public QuestGoal Goal;

        public List<QuestAction> Actions = new List<QuestAction>();

        public string Name
        {
            get { return Game.GetString("Quests/" + ID + "_Name", name); }
        }

        public string UnlocalizableName
        {
            get { return name; }
        }

        public string Description
        {
            get { return Game.GetString("Quests/" + ID + "_Description", description); }
        }

        public string UnlocalizableDescription
        {
            get { return description; }
        }
    }

    public bool IsMain;

    public Sprite Image;

    public CharacterSettings QuestGiver;

    public DialogSettings StartDialog;

    public bool IsAutoStart;

    public QuestReward Reward;

    public bool IsEndOfFreemium;

    public List<QuestCondition> Conditions = new List<QuestCondition>();

    public List<QuestCondition> FailConditions = new List<QuestCondition>();

    public List<Item> Items = new List<Item>();

    /// <summary>
    /// Parses the stage ID as a Guid. new Guid throws FormatException when ID does not hold a valid
    /// Guid string, the same as DialogSettings.GetItemID.
    /// </summary>
    public Guid GetItemID(int index)
    {
        return new Guid(Items[index].ID);
    }
}
