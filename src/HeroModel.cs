using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Модель данных героя
/// </summary>
[Serializable]
public class HeroModel
{
    private SettingsValue<HeroSettings> heroSettings;
    private int level = 1;
    private int gold;
    [NonSerialized]
    private CryptInt gold_crypt;
    private int goldMaximum;
    private int xp;
    [NonSerialized]
    private CryptInt xp_crypt;
    private int needToUpgradeLevel;
    private int power;
    private int forestLevel = 1;
    private int maximumForestLevel = 1;
    private int forestTurnsAdd;
    private int forestTurnsPassed;
    private int forestBeginTurnsAdd;
    private int forestBeginTurnsPassed;
    private int dangeonLevel = 1;
    private int maximumDangeonLevel = 1;
    private int dangeonTurnsAdd;
    private int dangeonTurnsPassed;
    private int dangeonBeginTurnsAdd;
    private int dangeonBeginTurnsPassed;
    private List<ItemModel> items;
    private List<ItemModel> bagItems;
    private List<ItemModel> toolItems;
    private List<ItemModel> keys;
    private List<QuestItemModel> questItems;
    private List<ItemModel> complateQuestItems;
    private List<ItemModel> repairItems;
    private List<SettingsValue<ImprovementSettings>> improvements;
    private ImprovementChance[] improvementChances;
    private List<ActiveScroll> activeScrolls;
    private SortedList<Guid, QuestModel> activeQuests = new SortedList<Guid, QuestModel>();
    private SortedList<Guid, bool> finishedQuests = new SortedList<Guid, bool>();
    private SortedList<Guid, bool> failedQuests = new SortedList<Guid, bool>();
    private StatisticsModel currentStatistics;
    private StatisticsModel dangeonStatistics;
    private StatisticsModel recordStatistics;
    private List<Guid> dialogHistory = new List<Guid>();
    private int rageValue;
    private int bowsUse;
    private int healthValue;
    private int rageAttackAdd;
    private int critAttackAdd;
    private int attackAdd;
    private int healthAdd;
    private int critChance;
    private int blockChance;
    private int bowsMaximum;
    private int fireMagic;
    private int iceMagic;
    private int earthMagic;
    private int lightningMagic;
    private int rageBase = 0;
    private int rageType;
    private int turnsBase;
    private int turnsAdd;
    private bool isLock = false;
    private FlagModeEnum flagMode;

    public HeroModel(HeroSettings settings)
    {
        this.heroSettings = new SettingsValue<HeroSettings>(settings);
        this.ResetAll();
    }

    public void ResetAll()
    {
        this.Reset();
        this.ResetOnDangeonEnter();
        this.ResetOnDangeonLevelEnter();
    }

    private void Reset()
    {
        Utils.PushRandom();

        this.gold_crypt = 0;
        this.goldMaximum = 0;
        this.xp_crypt = 0;
        this.needToUpgradeLevel = 1;
        this.items = new List<ItemModel>();
        this.bagItems = new List<ItemModel>();
        this.toolItems = new List<ItemModel>();
        this.keys = new List<ItemModel>();
        this.questItems = new List<QuestItemModel>();
        this.repairItems = new List<ItemModel>();
        this.improvements = new List<SettingsValue<ImprovementSettings>>();
        this.improvementChances = new ImprovementChance[0];
        this.activeScrolls = new List<ActiveScroll>();

        foreach (ItemSettings defaultItem in this.HeroSettings.DefaultItems)
        {
            if (defaultItem.Templates.Length > 0)
            {
                if (defaultItem is ScrollSettings)
                {
                    this.AddToolItem(new ItemModel(defaultItem, null, null, false), -1);
                }
                else
                {
                    this.AddHeroItem(new ItemModel(defaultItem, Game.Settings.Rarities[0], null, false));
                }
            }
        }

        Utils.PopRandom();
        this.ResetOnDangeonExit(true);
        this.Refresh(true);
    }

    public void ResetOnDangeonEnter()
    {
        this.DangeonStatistics.Reset();
    }

    public void ResetOnDangeonLevelEnter()
    {
        this.CurrentStatistics.Reset();
        this.keys.Clear();
        this.activeScrolls.Clear();
        this.Refresh(true);
    }

    public void ResetOnDangeonExit(bool reset)
    {
        this.RageValue = this.rageBase;
        this.BowsUse = 0;
        this.Health = this.HealthMaximum;
    }

    private static void ZipItems(List<ItemModel> items, int count)
    {
        for (int i = count; i < items.Count; i++)
        {
            if (items[i] != null)
            {
                for (int j = 0; j < count; j++)
                {
                    if (items[j] == null)
                    {
                        items[j] = items[i];
                        items[i] = null;
                        break;
                    }
                }
            }
        }
        while (items.Count < count)
        {
            items.Add(null);
        }
        while (items.Count > count)
        {
            items.RemoveAt(items.Count - 1);
        }
    }

    public void Refresh(bool zipItems)
    {
        int oldHealth = 0;
        int oldTurns = 0;
        bool isDangeon = Game.IsDangeon;
        if (isDangeon)
        {
            oldHealth = this.Health;
            oldTurns = this.TurnsLeft;
        }

        int bagCount = 0;
        int beltCount = 0;
        this.attackAdd = 0;
        this.healthAdd = 0;
        this.critChance = 0;
        this.blockChance = 0;
        this.fireMagic = 0;
        this.lightningMagic = 0;
        this.iceMagic = 0;
        this.earthMagic = 0;
        this.critAttackAdd = 2;
        this.turnsBase = Game.Settings.Room.TurnsBase;
        this.turnsAdd = 0;
        this.bowsMaximum = 10;
        this.power = 1;
        this.rageType = 1;
        this.rageAttackAdd = 0;
        this.rageBase = 0;
        foreach (SettingsValue<ImprovementSettings> improvementValue in this.improvements)
        {
            ImprovementSettings improvement = improvementValue.Value;
            if (improvement == Game.Settings.Improvements.ArrowsBase)
            {
                this.bowsMaximum += improvement.Value;
            }
            else
                if (improvement == Game.Settings.Improvements.Attack)
                {
                    this.attackAdd += improvement.Value;
                }
                else
                    if (improvement == Game.Settings.Improvements.CritAttack)
                    {
                        this.critAttackAdd += improvement.Value;
                    }
                    else
                        if (improvement == Game.Settings.Improvements.EarthMagic)
                        {
                            this.earthMagic += improvement.Value;
                        }
                        else
                            if (improvement == Game.Settings.Improvements.FireMagic || improvement == Game.Settings.Improvements.FireMagic_1)
                            {
                                this.fireMagic += improvement.Value;
                            }
                            else
                                if (improvement == Game.Settings.Improvements.Health)
                                {
                                    this.healthAdd += improvement.Value;
                                }
                                else
                                    if (improvement == Game.Settings.Improvements.IceMagic || improvement == Game.Settings.Improvements.IceMagic_1)
                                    {
                                        this.iceMagic += improvement.Value;
                                    }
                                    else
                                        if (improvement == Game.Settings.Improvements.LightningMagic || improvement == Game.Settings.Improvements.LightningMagic_1)
                                        {
                                            this.lightningMagic += improvement.Value;
                                        }
                                        else
                                            if (improvement == Game.Settings.Improvements.Power)
                                            {
                                                this.power += improvement.Value;
                                            }
                                            else
                                                if (improvement == Game.Settings.Improvements.Rage)
                                                {
                                                    this.rageType += improvement.Value;
                                                }
                                                else
                                                    if (improvement == Game.Settings.Improvements.RageAttack)
                                                    {
                                                        this.rageAttackAdd += improvement.Value;
                                                    }
                                                    else if (improvement == Game.Settings.Improvements.RageBase)
                                                    {
                                                        this.rageBase += improvement.Value;
                                                        this.RageValue = this.rageValue;
                                                    }
                                                    else if (improvement == Game.Settings.Improvements.TurnsBase)
                                                    {
                                                        this.turnsBase += this.turnsBase * improvement.Value / 100;
                                                    }
        }
        foreach (ItemModel item in this.items)
        {
            if (item.Strength > 0)
            {
                if (item.ItemSettings == Game.Settings.Items.Bag)
                {
                    bagCount += item.FirstBonusValue;
                }
                else if (item.ItemSettings == Game.Settings.Items.Belt)
                {
                    beltCount += item.FirstBonusValue;
                }
                else
                {
                    this.attackAdd += item.Attack;
                    this.healthAdd += item.Health;
                    this.critChance += item.CritChance;
                    this.blockChance += item.BlockChance;
                    this.fireMagic += item.FireMagic;
                    this.lightningMagic += item.LightningMagic;
                    this.iceMagic += item.IceMagic;
                    this.earthMagic += item.EarthMagic;
                    this.critAttackAdd += item.CritAttack;
                    this.turnsAdd += item.TurnsBase;
                }
            }
        }
        if (this.attackAdd < 1)
        {
            this.attackAdd = 1;
        }
        if (zipItems)
        {
            HeroModel.ZipItems(this.bagItems, bagCount);
            HeroModel.ZipItems(this.toolItems, beltCount);
        }

        if (isDangeon)
        {
            if (this.Health < 1 && oldHealth >= 1)
            {
                this.Health = 1;
            }
            if (this.Health < 0)
            {
                this.Health = 0;
            }
            if (this.TurnsLeft < 1 && oldTurns >= 1)
            {
                Game.Dangeon.Model.TurnsPassed += this.TurnsLeft - 1;
            }
            if (this.TurnsLeft < 0)
            {
                Game.Dangeon.Model.TurnsPassed += this.TurnsLeft;
            }
        }
    }

    public bool AddItem(ItemModel item)
    {
        return this.AddItem(item, false);
    }

    public bool CanAddItem(ItemModel item)
    {
        return this.AddItem(item, true);
    }

    /// <param name="check">true = only check whether the item fits</param>
    private bool AddItem(ItemModel item, bool check)
    {
        if (item.ItemSettings == Game.Settings.Items.Key)
        {
            if (!check)
            {
                Game.GUI.Dangeon.AddKey();
                this.keys.Add(item);
            }
            return true;
        }
        if (item.ItemSettings is ScrollSettings)
        {
            HeroDialogSlot slot = Game.GUI.ToolsPanel.GetFreeSlot();
            HeroDialogSlot slot1 = Game.GUI.HeroDialog.GetFreeSlot();
            if (slot1 != null)
            {
                foreach (ItemModel toolItem in this.toolItems)
                {
                    if (toolItem != null && toolItem.ItemSettings == item.ItemSettings)
                    {
                        slot = slot1;
                        break;
                    }
                }
            }
            if (slot != null)
            {
                if (!check)
                { 
                    slot.SetItem(item, true, true);
                }
                return true;
            }
        }
        HeroDialogSlot heroSlot = Game.GUI.HeroDialog.GetHeroSlot(item.ItemSettings);
        if (heroSlot != null && heroSlot.ItemModel == null && heroSlot.CheckNewSlotItem(item, false))
        {
            if (!check)
            {
                heroSlot.SetItem(item, true, true);
            }
            return true;
        }
        HeroDialogSlot freeSlot = Game.GUI.HeroDialog.GetFreeSlot();
        if (freeSlot == null)
        {
            foreach (ItemModel bagItem in this.bagItems)
            {
                if (bagItem != null && bagItem.ItemSettings is ScrollSettings)
                {
                    HeroDialogSlot toolSlot = Game.GUI.ToolsPanel.GetFreeSlot();
                    if (toolSlot != null)
                    {
                        HeroDialogSlot nextDialogSlot = Game.GUI.HeroDialog.GetSlot(bagItem);
                        if (nextDialogSlot != null)
                        {
                            if (!check)
                            {
                                nextDialogSlot.SetItem(null, false, true);
                                toolSlot.SetItem(bagItem, true, true);
                            }
                            freeSlot = nextDialogSlot;
                            break;
                        }
                    }
                }
            }
        }
        if (freeSlot != null)
        {
            if (!check)
            {
                freeSlot.SetItem(item, true, true);
            }
            return true;
        }
        return false;
    }

    private int AddItem(List<ItemModel> items, int openItems, ItemModel item, int index)
    {
        while (items.Count < openItems)
        {
            items.Add(null);
        }
        if (index >= 0 && index < items.Count && items[index] == null)
        {
            items[index] = item;
            return index;
        }
        for (int i = 0; i < openItems; i++)
        {
            if (items[i] == null)
            {
                items[i] = item;
                return i;
            }
        }
        return -1;
    }

    private bool RemoveItem(List<ItemModel> items, ItemModel item, bool removeIndex)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] == item)
            {
                if (removeIndex)
                {
                    items.RemoveAt(i);
                }
                else
                {
                    items[i] = null;
                }
                return true;
            }
        }
        return false;
    }

    private void ClearItems(List<ItemModel> items)
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i] = null;
        }
    }

    public void AddHeroItem(ItemModel item)
    {
        this.items.Add(item);
        item.TurnsOnHero = 0;
        this.Refresh(true);
    }
    public void RemoveHeroItem(ItemModel item, bool zipItems)
    {
        this.RemoveItem(this.items, item, true);
        this.Refresh(zipItems);
    }

    public void AddBagItem(ItemModel item, int index)
    {
        this.AddItem(this.bagItems, this.bagItems.Count, item, index);
        if (Game.GUI.HeroDialog.GetArrowFlag(item))
        {
            this.flagMode = FlagModeEnum.Arrow;
        }
    }
    public void RemoveBagItem(ItemModel item)
    {
        this.RemoveItem(this.bagItems, item, false);
    }

    public void AddToolItem(ItemModel item, int index)
    {
        this.AddItem(this.toolItems, this.toolItems.Count, item, index);
    }
    public void RemoveToolItem(ItemModel item)
    {
        this.RemoveItem(this.toolItems, item, false);
    }
    public void ClearToolItems()
    {
        this.ClearItems(this.toolItems);
    }

    public void AddQuestItem(QuestItemSettings questItem)
    {
        int count = 1;
        bool found = false;
        foreach (QuestItemModel questItemModel in this.questItems)
        {
            if (questItemModel.Settings == questItem)
            {
                questItemModel.Count++;
                count = questItemModel.Count;
                found = true;
                break;
            }
        }
        if (!found)
        {
            this.questItems.Add(new QuestItemModel(questItem));
            Game.GUI.QuestItemsPanel.Refresh();
        }
        Game.QuestSystem.DoGoalEvent(GoalEvent.SetQuestItemCount(questItem, count));
        if (Game.IsDangeon)
        {
            Game.Dangeon.Player.ShowFlowMessage(Strings.FlowMessages.Take + "\n" + questItem.Name.ToString());
        }
    }
    public void RemoveQuestItem(QuestItemSettings questItem)
    {
        for (int i = 0; i < this.questItems.Count; i++)
        {
            if (this.questItems[i].Settings == questItem)
            {
                this.questItems.RemoveAt(i);
                Game.GUI.QuestItemsPanel.Refresh();
                break;
            }
        }
    }

    private void RefreshImprovementChances()
    {
        bool update = this.improvementChances.Length == this.HeroSettings.ImprovementChances.Length;
        if (update)
        {
            for (int i = 0; i < this.improvementChances.Length; i++)
            {
                if (this.improvementChances[i].Improvement != this.HeroSettings.ImprovementChances[i].Improvement)
                {
                    update = false;
                    break;
                }
            }
        }
        if (!update)
        {
            ImprovementChance[] improvementChances = new ImprovementChance[this.HeroSettings.ImprovementChances.Length];
            for (int i = 0; i < improvementChances.Length; i++)
            {
                improvementChances[i] = new ImprovementChance(this.HeroSettings.ImprovementChances[i]);
                for (int j = 0; j < this.improvementChances.Length; j++)
                {
                    if (improvementChances[i].Improvement == this.improvementChances[j].Improvement)
                    {
                        improvementChances[i].Value = this.improvementChances[j].Value;
                        improvementChances[i].Maximum = this.improvementChances[j].Maximum;
                    }
                }
            }
            this.improvementChances = improvementChances;
        }
    }

    public void AddImprovement(ImprovementSettings improvement)
    {
        this.RefreshImprovementChances();
        for (int i = 0; i < this.HeroSettings.ImprovementChances.Length; i++)
        {
            if (this.HeroSettings.ImprovementChances[i].Improvement == improvement)
            {
                this.improvementChances[i].Value = 0;
                this.improvementChances[i].Maximum = Mathf.Max(0, this.improvementChances[i].Maximum - this.HeroSettings.ImprovementChances[i].Step);
                break;
            }
        }
        this.improvements.Add(new SettingsValue<ImprovementSettings>(improvement));
        this.Refresh(true);
    }
    
    public void AddLevel()
    {
        this.level++;
        int totalLevel = 0;
        foreach (var item in Game.Model.Heroes)
        {
            totalLevel += item.Level - 1;
        }
        totalLevel++;
#if UNITY_ANDROID && !UNITY_EDITOR
        Game.Analytics.LevelUp(totalLevel);
        Game.Analytics.SetValue("Level " + this.HeroSettings.name, this.level);
#endif
        if (this.flagMode != FlagModeEnum.Arrow && Game.GUI.HeroDialog.GetArrowFlag(null))
        {
            this.flagMode = FlagModeEnum.Arrow;
        }
        Game.Model.Achievements.PlayerLevel.ValueEventMoreOrEqual(level);
    }

    public void GetTwoImprovements(out ImprovementSettings improvement1, out ImprovementSettings improvement2)
    {
        this.RefreshImprovementChances();
        int existingCount = 0;
        for (int i = 0; i < this.improvementChances.Length; i++)
        {
            if (this.Level >= this.improvementChances[i].Improvement.MinLevel && this.Level <= this.improvementChances[i].Improvement.MaxLevel)
            {
                if (this.improvementChances[i].Value > 0)
                {
                    existingCount++;
                }
            }
        }
        bool ignoreLevel = existingCount < 2;
        
        int summ = 0;
        int[] allowedChances = new int[this.improvementChances.Length];
        existingCount = 0;
        for (int i = 0; i < this.improvementChances.Length; i++)
        {
            if (this.Level >= this.improvementChances[i].Improvement.MinLevel && this.Level <= this.improvementChances[i].Improvement.MaxLevel || ignoreLevel)
            {
                summ += this.improvementChances[i].Value;
                if (this.improvementChances[i].Value > 0)
                {
                    existingCount++;
                }
            }
            allowedChances[i] = summ;
        }
        int n1 = -1;
        int n2 = -1;
        if (existingCount >= 1)
        {
            int r1 = Utils.Random.Next(0, summ);
            for (int i = 0; i < allowedChances.Length; i++)
            {
                if (r1 < allowedChances[i])
                {
                    n1 = i;
                    break;
                }
            }
        }
        if (existingCount >= 2)
        {
            do
            {
                int r2 = Utils.Random.Next(0, summ);
                for (int i = 0; i < allowedChances.Length; i++)
                {
                    if (r2 < allowedChances[i])
                    {
                        n2 = i;
                        break;
                    }
                }
            } while (n1 == n2);
        }
        for (int i = 0; i < this.improvementChances.Length; i++)
        {
            this.improvementChances[i].Value = Mathf.Min(this.improvementChances[i].Value + (int)this.HeroSettings.ImprovementChances[i].RecoveryStep, this.improvementChances[i].Maximum);
        }
        if (n1 >= 0)
        {
            this.improvementChances[n1].Value /= 2;
            improvement1 = this.HeroSettings.ImprovementChances[n1].Improvement;
        }
        else
        {
            improvement1 = null;
        }
        if (n2 >= 0)
        {
            this.improvementChances[n2].Value /= 2;
            improvement2 = this.HeroSettings.ImprovementChances[n2].Improvement;
        }
        else
        {
            improvement2 = null;
        }
    }

    public void DecraseScrollCount(ScrollSettings item)
    {
        for (int i = 0; i < this.activeScrolls.Count; i++)
        {
            HeroModel.ActiveScroll scroll = this.activeScrolls[i];
            if (scroll.Scroll == item)
            {
                scroll.Count--;
                if (scroll.Count <= 0)
                {
                    this.activeScrolls.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    public int GetScrollValue(ScrollSettings item)
    {
        bool onlyOne = true;
        int value = 0;
        foreach (ActiveScroll scroll in this.activeScrolls)
        {
            if (scroll.Scroll == item)
            {
                value += scroll.Value;
                if (onlyOne)
                {
                    break;
                }
            }
        }
        return value;
    }

    public void AddScroll(ScrollSettings item, int value, int count)
    {
        this.activeScrolls.Add(new ActiveScroll(item, value, count));
    }

    public void AddXP(int value)
    {
        this.xp_crypt = (int)this.xp_crypt + value;

        for (int i = 0; i < Game.Settings.Player.XpPerLevel.Length; i++)
        {
            if ((int)this.xp_crypt < Game.Settings.Player.XpPerLevel[i])
            {
                break;
            }
            this.needToUpgradeLevel = i;
        }
    }

    public bool CheckPrice(Price price)
    {
        switch (price.Currency)
        {
            case Currency.Gold:
                return (price.Value <= this.Gold);
            case Currency.Diamonds:
                return false;
            default:
                throw new Exception();
        }
    }

    public void Spend(Price price, bool withEvent, Action success = null, Action failure = null)
    {
        switch (price.Currency)
        {
            case Currency.Gold:
                if (this.Gold >= price.Value)
                {
                    this.Gold -= price.Value;
                    if (withEvent)
                    {
#if UNITY_ANDROID && !UNITY_EDITOR
                        Game.Analytics.Event("Hero Spend", new Tuple<string, object>("Value", price.Value), new Tuple<string, object>("Currency", "Gold"));
#endif
                    }
                    if (success != null)
                    {
                        success();
                    }
                }
                else if (failure != null)
                {
                    failure();
                }
                break;
            case Currency.Diamonds:
                break;
            default:
                throw new Exception();
        }
    }
    
    public void Earn(Price price, bool withEvent = true)
    {
        switch (price.Currency)
        {
            case Currency.Gold:
                this.Gold += price.Value;
                if (withEvent)
                {
#if UNITY_ANDROID && !UNITY_EDITOR
                    Game.Analytics.Event("Hero Earn", new Tuple<string, object>("Value", price.Value), new Tuple<string, object>("Currency", "Gold"));
#endif
                }
                break;
            case Currency.Diamonds:
                break;
            default:
                throw new Exception();
        }
    }

    public void OnSerialize(bool read)
    {
        if (read)
        {
            this.xp_crypt = this.xp;
            this.gold_crypt = this.gold;
        }
        else
        {
            this.xp = this.xp_crypt;
            this.gold = this.gold_crypt;
        }
    }

    public HeroSettings HeroSettings
    {
        get
        {
            return this.heroSettings.Value;
        }
    }

    public int Level
    {
        get
        {
            return level;
        }
    }

    public int XP
    {
        get
        {
            return (int)this.xp_crypt - Game.Settings.Player.XpPerLevel[this.Level];
        }
    }
    public int Score
    {
        get
        {
            return xp_crypt;
        }
    }

    public int MaximumXP
    {
        get
        {
            if (this.Level + 1 >= Game.Settings.Player.XpPerLevel.Length)
            {
                return -1;
            }
            return Game.Settings.Player.XpPerLevel[this.Level + 1] - Game.Settings.Player.XpPerLevel[this.Level];
        }
    }

    public int ForestLevel
    {
        get
        {
            return Mathf.Max(this.HeroSettings.StartForestCheckPoint * (Game.Settings.Room.Devider + 1), this.forestLevel);
        }
        set
        {
            this.forestLevel = value;
        }
    }

    public int MaximumForestLevel
    {
        get
        {
            return maximumForestLevel;
        }
        set
        {
            maximumForestLevel = value;
        }
    }

    public int ForestTurnsAdd
    {
        get
        {
            return forestTurnsAdd;
        }
        set
        {
            forestTurnsAdd = value;
        }
    }

    public int ForestTurnsPassed
    {
        get
        {
            return forestTurnsPassed;
        }
        set
        {
            forestTurnsPassed = value;
        }
    }

    public int ForestBeginTurnsAdd
    {
        get
        {
            return forestBeginTurnsAdd;
        }
        set
        {
            forestBeginTurnsAdd = value;
        }
    }

    public int ForestBeginTurnsPassed
    {
        get
        {
            return forestBeginTurnsPassed;
        }
        set
        {
            forestBeginTurnsPassed = value;
        }
    }

    public int DangeonLevel
    {
        get
        {
            return Mathf.Max(this.HeroSettings.StartDangeonCheckPoint * (Game.Settings.Room.Devider + 1), this.dangeonLevel);
        }
        set
        {
            this.dangeonLevel = value;
        }
    }

    public int MaximumDangeonLevel
    {
        get
        {
            return maximumDangeonLevel;
        }
        set
        {
            maximumDangeonLevel = value;
        }
    }

    public int DangeonTurnsAdd
    {
        get
        {
            return dangeonTurnsAdd;
        }
        set
        {
            dangeonTurnsAdd = value;
        }
    }

    public int DangeonTurnsPassed
    {
        get
        {
            return dangeonTurnsPassed;
        }
        set
        {
            dangeonTurnsPassed = value;
        }
    }

    public int DangeonBeginTurnsAdd
    {
        get
        {
            return dangeonBeginTurnsAdd;
        }
        set
        {
            dangeonBeginTurnsAdd = value;
        }
    }

    public int DangeonBeginTurnsPassed
    {
        get
        {
            return dangeonBeginTurnsPassed;
        }
        set
        {
            dangeonBeginTurnsPassed = value;
        }
    }

    public int NeedToUpgradeLevel
    {
        get
        {
            return this.needToUpgradeLevel;
        }
    }

    public int Power
    {
        get
        {
            return this.power;
        }
    }

    public int Gold
    {
        get
        {
            return this.gold_crypt;
        }
        private set
        {
            this.gold_crypt = value;
            goldMaximum = Mathf.Max(this.gold_crypt, this.goldMaximum);
#if UNITY_ANDROID && !UNITY_EDITOR
            Game.Analytics.SetValue("Gold " + this.HeroSettings.name, this.gold_crypt);
            Game.Analytics.SetValue("Gold Maximum " + this.HeroSettings.name, goldMaximum);
#endif
        }
    }

    public int Health
    {
        get
        {
            return this.healthValue + this.healthAdd;
        }
        set
        {
            this.healthValue = Mathf.Min(value, this.HealthMaximum) - this.healthAdd;
        }
    }

    public int HealthMaximum
    {
        get
        {
            return this.HeroSettings.Health + this.healthAdd;
        }
    }

    public int CritChance
    {
        get
        {
            return this.critChance;
        }
    }

    public int BlockChance
    {
        get
        {
            return this.blockChance;
        }
    }

    public int RageValue
    {
        get
        {
            return this.rageValue;
        }
        set
        {
            this.rageValue = value;
            if (this.rageValue < this.rageBase)
            {
                this.rageValue = this.rageBase;
            }
            else
                if (this.rageValue > this.RageMaximum)
                {
                    this.rageValue = this.RageMaximum;
                }
        }
    }

    public int RageMaximum
    {
        get
        {
            return 6;
        }
    }

    public int BowsUse
    {
        get
        {
            return this.bowsUse;
        }
        set
        {
            this.bowsUse = value;
            if (this.bowsUse < 0)
            {
                this.bowsUse = 0;
            }
            else if (this.bowsUse > this.BowsMaximum)
            {
                this.bowsUse = this.BowsMaximum;
            }
        }
    }

    public int BowsValue
    {
        get
        {
            return BowsMaximum - BowsUse;
        }
    }

    public int BowsMaximum
    {
        get
        {
            return this.bowsMaximum;
        }
    }

    public int RageAttack
    {
        get
        {
            return this.heroSettings.Value.RageAttack + this.rageAttackAdd + GetScrollValue(Game.Settings.Bottles.BloodLust);
        }
    }

    public int Attack
    {
        get
        {
            return this.HeroSettings.Attack + this.attackAdd + GetScrollValue(Game.Settings.Bottles.BloodLust);
        }
    }

    public int CritAttack
    {
        get
        {
            return this.Attack + this.critAttackAdd;
        }
    }

    public int CritAttackAdd
    {
        get
        {
            return this.critAttackAdd;
        }
    }

    public int FireMagic
    {
        get
        {
            return this.fireMagic;
        }
    }

    public int LightningMagic
    {
        get
        {
            return this.lightningMagic;
        }
    }

    public int IceMagic
    {
        get
        {
            return this.iceMagic;
        }
    }

    public int EarthMagic
    {
        get
        {
            return this.earthMagic;
        }
    }

    public int TurnsBase
    {
        get
        {
            return this.turnsBase;
        }
    }

    public int TurnsBegin
    {
        get
        {
            return this.TurnsBase + this.turnsAdd + Game.Dangeon.Model.TurnsAdd;
        }
    }

    public int TurnsLeft
    {
        get
        {
            return this.TurnsBegin - Game.Dangeon.Model.TurnsPassed;
        }
    }

    public List<ItemModel> HeroItems
    {
        get
        {
            return this.items;
        }
    }

    public List<ItemModel> BagItems
    {
        get
        {
            return this.bagItems;
        }
    }

    public List<ItemModel> ToolItems
    {
        get
        {
            return this.toolItems;
        }
    }

    public List<ItemModel> Keys
    {
        get
        {
            return this.keys;
        }
    }

    public List<QuestItemModel> QuestItems
    {
        get
        {
            if (questItems == null)
            {
                questItems = new List<QuestItemModel>();
            }
            return questItems;
        }
    }

    public List<ItemModel> ComplateQuestItems
    {
        get
        {
            if (this.complateQuestItems == null)
            {
                this.complateQuestItems = new List<ItemModel>();
            }
            return this.complateQuestItems;
        }
    }

    public List<ItemModel> RepairItems
    {
        get
        {
            if (this.repairItems == null)
            {
                this.repairItems = new List<ItemModel>();
            }
            return this.repairItems;
        }
    }

    public SortedList<Guid, QuestModel> ActiveQuests
    {
        get
        {
            return this.activeQuests;
        }
    }

    public SortedList<Guid, bool> FinishedQuests
    {
        get
        {
            return this.finishedQuests;
        }
    }

    public SortedList<Guid, bool> FailedQuests
    {
        get
        {
            return this.failedQuests;
        }
    }

    public List<Guid> DialogHistory
    {
        get
        {
            return this.dialogHistory;
        }
    }

    public StatisticsModel CurrentStatistics
    {
        get
        {
            if (currentStatistics == null)
            {
                currentStatistics = new StatisticsModel();
            }
            return currentStatistics;
        }
    }

    public StatisticsModel DangeonStatistics
    {
        get
        {
            if (dangeonStatistics == null)
            {
                dangeonStatistics = new StatisticsModel();
            }
            return dangeonStatistics;
        }
    }

    public StatisticsModel RecordStatistics
    {
        get
        {
            if (recordStatistics == null)
            {
                recordStatistics = new StatisticsModel();
            }
            return recordStatistics;
        }
    }

    public List<ActiveScroll> ActiveScrolls
    {
        get
        {
            return this.activeScrolls;
        }
    }

    public bool IsLock
    {
        get
        {
            return this.isLock;
        }
        set
        {
            this.isLock = value;
        }
    }

    public FlagModeEnum FlagMode
    {
        get
        {
            return flagMode;
        }
        set
        {
            flagMode = value;
        }
    }

    [Serializable]
    public class ActiveScroll
    {
        private SettingsValue<ScrollSettings> scroll;
        private int value;
        private int count;

        public ActiveScroll(ScrollSettings scroll, int value, int count)
        {
            this.scroll = new SettingsValue<ScrollSettings>(scroll);
            this.value = value;
            this.count = count;
        }

        public ScrollSettings Scroll
        {
            get
            {
                return scroll.Value;
            }
        }

        public int Value
        {
            get
            {
                return value;
            }
        }

        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }
    }

    [Serializable]
    private class ImprovementChance
    {
        private SettingsValue<ImprovementSettings> improvement;
        private int value;
        private int maximum;

        public ImprovementChance(HeroSettings.ImprovementChanceSettings settings)
        {
            this.improvement = new SettingsValue<ImprovementSettings>(settings.Improvement);
            this.maximum = this.value = settings.Value;
        }

        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public int Maximum
        {
            get
            {
                return this.maximum;
            }
            set
            {
                this.maximum = value;
            }
        }

        public ImprovementSettings Improvement
        {
            get
            {
                return this.improvement.Value;
            }
        }
    }

    public enum FlagModeEnum
    {
        None,

        Arrow,

        Repair,

        RepairRed
    }
}
