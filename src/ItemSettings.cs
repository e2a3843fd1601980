/*
 * Configures an item: its name, attack and health flags, world and GUI transforms, a random
 * strength, skills, rarity limits, templates and prices. Prices live in two hidden parallel lists,
 * one of values and one of currencies, and are read through GetPrice. RarityPerComplexList maps a
 * complexity and a rarity, both counted from 1, to a stored rarity type.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.Serialization;

public class ItemSettings : BaseSettings
{
    [Serializable]
    public class RarityPerComplexList
    {
        [Serializable]
        class Item
        {
            [SerializeField]
            public List<int> items = new List<int>();
        }

        [SerializeField]
        private List<Item> items = new List<Item>();

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Both arguments are 1-based. A complexity at or above the row count is clamped to the
        /// last row, and a rarity past the row's end yields 0. With 3 rows, complexity 7 and rarity
        /// 2 read row index 2, entry 1.
        /// </summary>
        public int GetRarityType(int complexity, int rarity)
        {
            if (complexity >= items.Count)
                complexity = items.Count;
            rarity--;
            complexity--;

            Item item = items[complexity];

            if (rarity >= item.items.Count)
                return 0;

            return item.items[rarity];
        }
    }

    public static class Rarity
    {
        /// <summary>
        /// The stored rarity types: a slot that is skipped, rolled by chance, or fixed.
        /// </summary>
        public enum TypeEnum { None, Chance, Fix }
    }

    [Serializable]
    public class PricesList
    {
    }

    public LocalizedString Name;

    public bool IsAttackItem;

    public bool IsHealthItem;

    [FormerlySerializedAs("Prices")]
    [SerializeField]
    [HideInInspector]
    private List<int> prices = new List<int>();

    [SerializeField]
    [HideInInspector]
    private List<Currency> priceTypes = new List<Currency>();

    public TransformSettings Transform;

    public TransformSettings GuiTransform;

    public RandomWithStepSettings Strength = new RandomWithStepSettings(1, 50, 5);

    public List<SkillSettings> Skills = new List<SkillSettings>();

    public List<int> AviableRaritiesFromLevel = new List<int>();

    public RarityPerComplexList RarityPerComplex = new RarityPerComplexList();

    public int MaximumRarity = 5;

    public ItemTemplateSettings[] Templates;

    [SerializeField]
    private PricesList _prices;

    /// <summary>
    /// An index beyond either list reuses that list's last entry. With prices {5, 8} and one
    /// currency entry, index 4 gives 8 in that currency. With no currency entries the price is in
    /// Gold, and with no prices at all the result is 10 Gold.
    /// </summary>
    public Price GetPrice(int index)
    {
        if (prices.Count > 0)
        {
            int value = prices[Mathf.Min(prices.Count - 1, index)];
            if (priceTypes.Count == 0)
                return new Price(value, Currency.Gold);

            return new Price(value, priceTypes[Mathf.Min(priceTypes.Count - 1, index)]);
        }

        if (_prices != null)
            return new Price(10, Currency.Gold);

        return new Price(10, Currency.Gold);
    }
}
