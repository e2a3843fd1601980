/*
 * Builds a dungeon item's random stats from its item, rarity and optional skill settings, then
 * serves its name, bonus text, wear state and shop prices. The constructor picks a template and
 * draws starting strength. For items with a rarity, other than bags and belts, it runs the private
 * ItemValues struct, which spends a random number of steps on a first bonus, a second bonus and a
 * skill bonus. The constructor then maps those totals onto concrete stats by item kind. Repair
 * lowers maximum strength each time, and the price and repair properties read strength,
 * maximumStrength, repairsCount and firstMaximumStrength, so they shift as the item wears and is
 * repaired.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemModel : DangeonObjectModel {
    /// <summary>
    /// Each point of first bonus that lands on a ring's turns stat is worth this many turns, both
    /// when stored in turnsBase and when shown by FirstBonusValueText.
    /// </summary>
    const int turnsPerBonusValue = 20;

    /// <summary>
    /// Rolls every random property once; afterwards only strength, maximumStrength, repairsCount,
    /// turnsOnHero and the visibility flags change. A null rarity leaves all bonuses at zero and
    /// gives a random template, and a non-null skillSettings forces that skill instead of a random
    /// one.
    /// </summary>
    public ItemModel(ItemSettings itemSettings, RaritySettings raritySettings, SkillSettings skillSettings, bool addStrength = false) {
        guid = Guid.NewGuid();

        item = new SettingsValue<ItemSettings>(itemSettings);
        rarity = new SettingsValue<RaritySettings>(raritySettings);

        // Rarity Index is treated as 1-based here: Index - 1 and the switch cases 1 to 5 both
        // assume the lowest rarity is 1.
        if (raritySettings == null) {
            templateIndex = Utils.Random.Next(0, itemSettings.Templates.Length);
        } else {
            // With at least one template per rarity, each rarity takes its own template and any
            // extra templates at the end go unused.
            if (itemSettings.Templates.Length >= Game.Settings.Rarities.Length) {
                templateIndex = raritySettings.Index - 1;
            } else {
                // Three templates over five rarities are mapped by hand, so rarities 1 and 2 share
                // the first template and 4 and 5 share the last.
                if (itemSettings.Templates.Length == 3 && Game.Settings.Rarities.Length == 5) {
                    switch (raritySettings.Index) {
                        case 1:
                        case 2:
                            templateIndex = 0;
                            break;
                        case 3:
                            templateIndex = 1;
                            break;
                        case 4:
                        case 5:
                            templateIndex = 2;
                            break;
                    }
                } else {
                    // Other counts are spread linearly, e.g. 4 templates and 6 rarities give
                    // rarity 4 the index round(3 * 3 / 5) = round(1.8) = 2.
                    templateIndex = Mathf.RoundToInt((raritySettings.Index - 1) * (float)(itemSettings.Templates.Length - 1) / (Game.Settings.Rarities.Length - 1));
                }
            }
        }

        // The same drawn value seeds current, maximum and first maximum strength; only the first
        // maximum stays fixed through repairs.
        firstMaximumStrength = maximumStrength = strength = itemSettings.Strength.GetValue(addStrength);

        if (raritySettings != null) {
            // Bags and belts skip the random steps entirely; their first bonus is a fixed count
            // from rarity, e.g. rarity 2 gives a bag 12 and a belt 5, shown under the slot label
            // by FirstBonusText.
            if (itemSettings == Game.Settings.Items.Bag) {
                firstBonusValue = raritySettings.Index * 4 + 4;
            } else {
                if (itemSettings == Game.Settings.Items.Belt) {
                    firstBonusValue = 3 + raritySettings.Index;
                } else {
                    ItemValues values = new ItemValues(raritySettings, skillSettings);

                    // A ring puts its whole first bonus into one of five stats picked with equal
                    // odds, and its second bonus into crit or block with even odds. This branch
                    // stores firstBonusValue and secondBonusValue for display, and its crit is not
                    // doubled.
                    if (itemSettings == Game.Settings.Items.Ring) {
                        switch (Utils.Random.Next(0, 5)) {
                            case 0:
                                fireMagic = values.FirstBonus;
                                break;
                            case 1:
                                lightningMagic = values.FirstBonus;
                                break;
                            case 2:
                                iceMagic = values.FirstBonus;
                                break;
                            case 3:
                                critAttack = values.FirstBonus;
                                break;
                            case 4:
                                // Stored already multiplied, e.g. a first bonus of 3 gives 60 base
                                // turns.
                                turnsBase = values.FirstBonus * turnsPerBonusValue;
                                break;
                        }

                        if (Utils.Random.Next(100) < 50) {
                            critChance = values.SecondBonus;
                        } else {
                            blockChance = values.SecondBonus;
                        }

                        firstBonusValue = values.FirstBonus;
                        secondBonusValue = values.SecondBonus;

                        // A ring with no configured skill list draws from all game skills; the
                        // chance is the skill's Step times the number of skill steps rolled.
                        if (values.SkillBonus > 0) {
                            if (skillSettings == null) {
                                skill = new SettingsValue<SkillSettings>(Game.Settings.Skills[Utils.Random.Next(0, Game.Settings.Skills.Length)]);
                            } else {
                                skill = new SettingsValue<SkillSettings>(skillSettings);
                            }

                            skillChance = this.SkillSettings.Step * values.SkillBonus;
                        }
                    } else {
                        // An amulet always gets a skill here, but gains no attack or health; it
                        // still falls through to the stored bonus values and the skill-chance step
                        // below.
                        if (itemSettings == Game.Settings.Items.Amulet) {
                            if (skillSettings == null) {
                                skill = new SettingsValue<SkillSettings>(itemSettings.Skills[Utils.Random.Next(0, itemSettings.Skills.Count)]);
                            } else {
                                skill = new SettingsValue<SkillSettings>(skillSettings);
                            }
                        } else {
                            // Items that are both attack and health items split the first bonus
                            // with even odds, while the second bonus always goes to crit.
                            if (itemSettings.IsAttackItem && itemSettings.IsHealthItem) {
                                if (Utils.Random.Next(100) < 50) {
                                    attack = values.FirstBonus;
                                } else {
                                    health = values.FirstBonus;
                                }

                                critChance = values.SecondBonus;
                            } else {
                                if (itemSettings.IsAttackItem) {
                                    attack = values.FirstBonus;

                                    critChance = values.SecondBonus;
                                } else {
                                    if (itemSettings.IsHealthItem) {
                                        health = values.FirstBonus;

                                        blockChance = values.SecondBonus;
                                    }
                                }
                            }
                        }

                        // Stored for display regardless of which stat received them, so the value
                        // text stays the same even when a stat is set elsewhere.
                        firstBonusValue = values.FirstBonus;
                        secondBonusValue = values.SecondBonus;

                        // Skipped when the item has no skill list and no skill was passed in, so
                        // rolled skill steps are dropped rather than indexing an empty list.
                        if (values.SkillBonus > 0) {
                            if (itemSettings.Skills.Count > 0 || skillSettings != null) {
                                if (skillSettings == null) {
                                    skill = new SettingsValue<SkillSettings>(itemSettings.Skills[Utils.Random.Next(0, itemSettings.Skills.Count)]);
                                } else {
                                    skill = new SettingsValue<SkillSettings>(skillSettings);
                                }

                                skillChance = this.SkillSettings.Step * values.SkillBonus;
                            }
                        }

                        // Doubles crit after storage so the shown value matches, e.g. a second
                        // bonus of 3 becomes critChance 6 and secondBonusValue 6.
                        if (critChance > 0) {
                            critChance *= 2;

                            secondBonusValue *= 2;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each repair permanently lowers the maximum by FixPenaltyStrength, then restores strength to
    /// that lower maximum, so an item can only be repaired while CanRepair holds.
    /// </summary>
    public void Repair() {
        maximumStrength -= FixPenaltyStrength;

        strength = maximumStrength;

        repairsCount++;

        Game.Model.Achievements.Repair.AddValue(1);
    }

    /// <summary>
    /// Returns the highest unlock level among rarities 1 up to this item's rarity, never below 1.
    /// E.g. a list [0, 1, 3, 6] and rarity 2 give n = 3, checking entries 1 and 2, so the result is
    /// 3. Entry 0 is never read.
    /// </summary>
    public int GetMinimumLevel() {
        int result = 1;

        if (this.RaritySettings != null) {
            for (int i  = 1, n = Mathf.Min(this.RaritySettings.Index + 1, this.ItemSettings.AviableRaritiesFromLevel.Count); i < n; i++) {
                result = Mathf.Max(result, this.ItemSettings.AviableRaritiesFromLevel[i]);
            }
        }

        return result;
    }

    public bool IsExists {
        get {
            return isExists;
        }
        set {
            isExists = value;
        }
    }

    public bool IsVisible {
        get {
            return isVisible;
        }
        set {
            isVisible = value;
        }
    }

    public int Attack {
        get {
            return attack;
        }
    }

    public int Health {
        get {
            return health;
        }
    }

    public int FireMagic {
        get {
            return fireMagic;
        }
    }

    public int IceMagic {
        get {
            return iceMagic;
        }
    }

    public int LightningMagic {
        get {
            return lightningMagic;
        }
    }

    public int EarthMagic {
        get {
            return earthMagic;
        }
    }

    public int CritAttack {
        get {
            return critAttack;
        }
    }

    public int TurnsBase {
        get {
            return turnsBase;
        }
    }

    public int CritChance {
        get {
            return critChance;
        }
    }

    public int BlockChance {
        get {
            return blockChance;
        }
    }

    public int SkillChance {
        get {
            return skillChance;
        }
    }

    public int FirstMaximumStrength {
        get {
            return firstMaximumStrength;
        }
    }

    public int MaximumStrength {
        get {
            return maximumStrength;
        }
    }

    public int RepairsCount {
        get {
            return repairsCount;
        }
    }

    public int Strength {
        get {
            return strength;
        }
        set {
            strength = value;
        }
    }

    public int FirstBonusValue {
        get {
            return firstBonusValue;
        }
    }

    public int SecondBonusValue {
        get {
            return secondBonusValue;
        }
    }

    public Guid Guid {
        get {
            return guid;
        }
    }

    /// <summary>
    /// Bags, belts, amulets and scrolls have no wear; every other item kind does.
    /// </summary>
    public bool HasStrength {
        get {
            return
                this.ItemSettings != Game.Settings.Items.Bag &&
                this.ItemSettings != Game.Settings.Items.Belt &&
                this.ItemSettings != Game.Settings.Items.Amulet &&
                !(this.ItemSettings is ScrollSettings);
        }
    }

    public int TurnsOnHero {
        get {
            return turnsOnHero;
        }
        set {
            turnsOnHero = value;
        }
    }

    /// <summary>
    /// Turns come only from amulet settings, indexed directly by rarity Index and clamped to the
    /// array, e.g. three entries and rarity 5 read entry 2.
    /// </summary>
    public int Turns {
        get {
            AmuletSettings amulet = this.ItemSettings as AmuletSettings;

            if (amulet != null) {
                if (amulet.TurnsSettings.Length == 0) return 0;

                return amulet.TurnsSettings[Mathf.Min(amulet.TurnsSettings.Length - 1, Mathf.Max(0, this.RaritySettings.Index))];
            }

            return 0;
        }
    }

    public ItemSettings ItemSettings {
        get {
            return item.Value;
        }
    }

    public RaritySettings RaritySettings {
        get {
            return rarity.Value;
        }
    }

    public SkillSettings SkillSettings {
        get {
            return skill.Value;
        }
    }

    /// <summary>
    /// Clamped so a stored index past the end reads the last template.
    /// </summary>
    public ItemTemplateSettings TemplateSettings {
        get {
            return this.ItemSettings.Templates[Mathf.Min(templateIndex, this.ItemSettings.Templates.Length - 1)];
        }
    }

    /// <summary>
    /// Counts as an item on the map only while it still exists, which the drop animation clears.
    /// </summary>
    public override bool IsItem {
        get {
            return isExists;
        }
    }

    /// <summary>
    /// Builds the display name as an optional prefix, the item name, the skill name if any, and "
    /// +Index" for the rarity. Bottles always get their prefix, and scrolls get theirs only with
    /// fullName.
    /// </summary>
    public string GetName(bool fullName = true, bool withRarity = true) {
        string result = string.Empty;

        if (this.ItemSettings is ScrollSettings) {
            ScrollAction action = (this.ItemSettings as ScrollSettings).GetComponent<ScrollAction>();
            
            if (action.IsBottle) {
                result += Strings.Items.Bottle + " ";
            } else {
                if (fullName) {
                    result += Strings.Items.Scroll + " ";
                }
            }
        }

        result += this.ItemSettings.Name;

        if (this.SkillSettings != null) {
            result += " " + this.SkillSettings.Name;
        }

        // Scrolls and keys never show the rarity suffix even when one is set.
        if (withRarity && this.RaritySettings != null && !(this.ItemSettings is ScrollSettings) && this.ItemSettings != Game.Settings.Items.Key) {
            result += " +" + this.RaritySettings.Index;
        }

        return result;
    }

    /// <summary>
    /// Checks the stats in a fixed order and names the first one above zero. Belts and bags fall
    /// back to the slot label, and anything else gets an empty string.
    /// </summary>
    public string FirstBonusText {
        get {
            if (health > 0) {
                return Strings.Items_Bonuses.Health;
            } else {
                if (attack > 0) {
                    return Strings.Items_Bonuses.Attack;
                } else {
                    if (fireMagic > 0) {
                        return Strings.Items_Bonuses.FireMagic;
                    } else {
                        if (iceMagic > 0) {
                            return Strings.Items_Bonuses.IceMagic;
                        } else {
                            if (earthMagic > 0) {
                                return Strings.Items_Bonuses.EarthMagic;
                            } else {
                                if (lightningMagic > 0) {
                                    return Strings.Items_Bonuses.LightningMagic;
                                } else {
                                    if (turnsBase > 0) {
                                        return Strings.Items_Bonuses.TurnsBase;
                                    } else {
                                        if (critAttack > 0) {
                                            return Strings.Items_Bonuses.CritAttack;
                                        } else {
                                            if (this.ItemSettings == Game.Settings.Items.Belt || this.ItemSettings == Game.Settings.Items.Bag) {
                                                return Strings.Items_Bonuses.Slot;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Mirrors the constructor's multiplication for turns, e.g. a stored 2 reads as "40".
    /// </summary>
    public string FirstBonusValueText {
        get {
            if (turnsBase > 0) {
                return (firstBonusValue * turnsPerBonusValue).ToString();
            }
            return firstBonusValue.ToString();
        }
    }

    public string SecondBonusText {
        get {
            if (critChance > 0) {
                return Strings.Items_Bonuses.Crit;
            } else {
                if (blockChance > 0) {
                    return Strings.Items_Bonuses.Block;
                }
            }

            return string.Empty;
        }
    }

    public string SecondBonusValuePrefix {
        get {
            if (critChance > 0 || blockChance > 0) {
                return  "+";
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Amulet descriptions take the turn count as their only format argument, while other skills
    /// take the chance with a percent sign and the skill's points.
    /// </summary>
    public string SkillBonusText {
        get {
            if (this.SkillSettings == null) {
                return Strings.Items_Skills.NoSkills;
            } else {
                if (this.ItemSettings == Game.Settings.Items.Amulet) {
                    return string.Format(this.SkillSettings.Description, Turns);
                } else {
                    return string.Format(this.SkillSettings.Description, skillChance + "%", this.SkillSettings.Points);
                }
            }
        }
    }
    
    /// <summary>
    /// Distributes a random number of single-point steps among three bonuses by weight. Each bonus
    /// stops taking steps once it reaches its maximum from the rarity settings.
    /// </summary>
    private struct ItemValues {
        public ItemValues(RaritySettings raritySettings, SkillSettings skillSettings) {
            rarity = raritySettings;

            firstBonus = rarity.FirstBonusValue;
            secondBonus = 0;
            skillBonus = 0;

            firstBonusSteps = 0;
            secondBonusSteps = 0;
            skillBonusSteps = 0;

            firstBonusChanceWeight = rarity.FirstBonusChanceWeight;
            secondBonusChanceWeight = rarity.SecondBonusChanceWeight;
            skillBonusChanceWeight = rarity.SkillChanceWeight;

            // A passed-in skill always enables the skill bonus. Otherwise the skill is rolled
            // against SkillChance out of 100, so a chance of 0 or less never gives one.
            if (skillSettings == null || rarity.SkillChance <= 0) {
                hasSkill = Utils.Random.Next(100) < rarity.SkillChance;
            } else {
                hasSkill = true;
            }

            if (skillSettings != null) {
                hasSkill = true;
            }

            int totalSteps = 0;

            // Without a skill, the skill weight is zeroed so no random step can pick it.
            if (hasSkill) {
                totalSteps = rarity.StepsWithSkill.GetValue();
            } else {
                totalSteps = rarity.StepsWithoutSkill.GetValue();

                skillBonusChanceWeight = 0;
            }

            // All step counters are still 0 here, so these checks only shut off a bonus whose
            // maximum is 0 or less.
            if (firstBonusSteps >= rarity.FirstBonusMaximumSteps) {
                firstBonusChanceWeight = 0;
            }

            if (secondBonusSteps >= rarity.SecondBonusMaximumSteps) {
                secondBonusChanceWeight = 0;
            }

            if (skillBonusSteps >= rarity.SkillSteps.Maximum) {
                skillBonusChanceWeight = 0;
            }

            // Guaranteed skill steps come out of the same step budget; if the minimum exceeds the
            // budget, totalSteps goes negative and no weighted steps follow.
            if (hasSkill) {
                for (int i = 0; i < rarity.SkillSteps.Minumum; i++) {
                    MakeSkillStep();
                    totalSteps--;
                }
            }

            // Each remaining step draws against the summed weights, e.g. weights 5, 3 and 2 give
            // draws 0 to 4 for the first bonus, 5 to 7 for the second and 8 or 9 for the skill.
            // Weights zeroed at a maximum drop out of later draws.
            for (int i = 0; i < totalSteps; i++) {
                int count = firstBonusChanceWeight + secondBonusChanceWeight + skillBonusChanceWeight;

                int chance = Utils.Random.Next(0, count);

                if (chance < firstBonusChanceWeight) {
                    MakeFirstBonusStep();
                } else {
                    if (chance < firstBonusChanceWeight + secondBonusChanceWeight) {
                        MakeSecondBonusStep();
                    } else {
                        if (chance < firstBonusChanceWeight + secondBonusChanceWeight + skillBonusChanceWeight) {
                            MakeSkillStep();
                        }
                    }
                }
            }
        }

        public int FirstBonus {
            get {
                return firstBonus;
            }
        }

        public int SecondBonus {
            get {
                return secondBonus;
            }
        }

        public int SkillBonus {
            get {
                return skillBonus;
            }
        }

        /// <summary>
        /// Each step helper adds one point and shuts its bonus off once its maximum is reached,
        /// which reshapes the odds for later steps.
        /// </summary>
        private void MakeFirstBonusStep() {
            firstBonus++;
            firstBonusSteps++;

            if (firstBonusSteps >= rarity.FirstBonusMaximumSteps) {
                firstBonusChanceWeight = 0;
            }
        }

        private void MakeSecondBonusStep() {
            secondBonus++;
            secondBonusSteps++;

            if (secondBonusSteps >= rarity.SecondBonusMaximumSteps) {
                secondBonusChanceWeight = 0;
            }
        }

        private void MakeSkillStep() {
            skillBonus++;
            skillBonusSteps++;

            if (skillBonusSteps >= rarity.SkillSteps.Maximum) {
                skillBonusChanceWeight = 0;
            }
        }

        private int firstBonus;
        private int secondBonus;
        private int skillBonus;

        private RaritySettings rarity;
        private bool hasSkill;

        private int firstBonusSteps;
        private int secondBonusSteps;
        private int skillBonusSteps;

        private int firstBonusChanceWeight;
        private int secondBonusChanceWeight;
        private int skillBonusChanceWeight;
    }

    /// <summary>
    /// Items without rarity are priced as rarity 0.
    /// </summary>
    public Price BasePrice {
        get {
            return this.ItemSettings.GetPrice(this.RaritySettings == null ? 0 : this.RaritySettings.Index);
        }
    }

    /// <summary>
    /// Adds a durability surcharge for strength rolled above the item's minimum, then scales by the
    /// magic cost for items with a skill. E.g. base 100, step 0.5, rarity 2 and 10 points above
    /// minimum give 110, and a magic cost of 1.5 gives 165.
    /// </summary>
    public Price BuyPrice {
        get {
            Price basePrice = BasePrice;

            int price = basePrice.Value;

            if (this.RaritySettings != null) {
                // Uses firstMaximumStrength, so repairs do not lower the buy price.
                price = basePrice.Value + (int)Mathf.Ceil(Game.Settings.Shop.DurabilityStep * this.RaritySettings.Index * (firstMaximumStrength - this.ItemSettings.Strength.Minumum));
            }

            if (this.SkillSettings != null) {
                price = Mathf.FloorToInt(price * Game.Settings.Shop.MagicCost);
            }

            return new Price(price, basePrice.Currency);
        }
    }

    /// <summary>
    /// Marks down the buy price and cuts it by FixPenalty for each repair, then scales by current
    /// wear. E.g. 165 with markdown 0.5 and one repair at 0.1 gives ceil(74.25) = 75, and at 20 of
    /// 40 strength gives ceil(37.5) = 38.
    /// </summary>
    public Price SellPrice {
        get {
            Price buyPrice = BuyPrice;

            int currentBuyPrice = (int)Mathf.Ceil(buyPrice.Value * Game.Settings.Shop.MarkdownKoeff * (1 - repairsCount * Game.Settings.Workshop.FixPenalty));

            return new Price((int)Mathf.Ceil((float)currentBuyPrice * strength / maximumStrength), buyPrice.Currency);
        }
    }

    /// <summary>
    /// Charges for the missing share of strength, reduced per repair. E.g. buy price 110, strength
    /// 30 of 40, no repairs and coefficient 1 give ceil(27.5) = 28.
    /// </summary>
    public Price RepairPrice {
        get {
            Price buyPrice = BuyPrice;

            return new Price((int)Mathf.Ceil(BuyPrice.Value * (1f - (float)strength / maximumStrength) * (1 - repairsCount * Game.Settings.Workshop.FixPenalty) * Game.Settings.Workshop.RepairCoeff), buyPrice.Currency);
        }
    }

    /// <summary>
    /// Only reports a repair as needed when strength sits below what a repair would restore and a
    /// repair is still possible. E.g. maximum 45 and penalty 5 need repair below 40.
    /// </summary>
    public bool NeedRepair {
        get {
            return strength < maximumStrength - FixPenaltyStrength && CanRepair;
        }
    }

    /// <summary>
    /// Fixed threshold that ignores the item's maximum.
    /// </summary>
    public bool MustRepair {
        get {
            return strength < 10;
        }
    }

    /// <summary>
    /// Fails once another penalty would bring the maximum to zero or below.
    /// </summary>
    public bool CanRepair {
        get {
            return maximumStrength - FixPenaltyStrength > 0;
        }
    }

    /// <summary>
    /// Always based on the first maximum, so every repair costs the same amount, e.g. 50 at 0.1
    /// gives 5.
    /// </summary>
    private int FixPenaltyStrength {
        get {
            return (int)Mathf.Ceil(firstMaximumStrength * Game.Settings.Workshop.FixPenalty);
        }
    }

    SettingsValue<ItemSettings> item;
    SettingsValue<RaritySettings> rarity;
    SettingsValue<SkillSettings> skill;

    int templateIndex;

    int attack;
    int health;

    int fireMagic;
    int iceMagic;
    int lightningMagic;
    int earthMagic;
    
    int critAttack;
    int turnsBase;

    int critChance;
    int blockChance;

    int skillChance;

    /// <summary>
    /// Set once at construction and read by the repair penalty and the buy price surcharge.
    /// </summary>
    int firstMaximumStrength;
    int maximumStrength;
    int repairsCount;
    int strength;
    int turnsOnHero;

    int firstBonusValue;
    int secondBonusValue;

    Guid guid;

    bool isExists = true;
    bool isVisible = true;
}
