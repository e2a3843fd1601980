/*
 * Holds the bank's purchasable packs and the tuning for two timed rewards: a periodic add with
 * diamond and gold ranges plus a list of scrolls with chances, and a bonus chest with its own
 * diamond range and a gold coefficient. Every value is read-only through a property. The two
 * timers are not returned raw; each read passes them through Timer.GetEditorMinutes.
 */
using System;
using UnityEngine;

public class BankSettings : BaseSettings
{
    [Serializable]
    public class Item
    {
        public int Count;
        public float Price;
        public Sprite Image;
    }

    [Serializable]
    public class AddScroll
    {
        public ScrollSettings Scroll;
        /// <summary>
        /// Each new scroll row starts at 100 unless it is changed in the inspector.
        /// </summary>
        public int Chance = 100;
    }

    [SerializeField]
    private Item[] items;

    [SerializeField]
    private AddScroll[] addScrols;

    [SerializeField]
    private float addTimer = 240.0f;
    [SerializeField]
    private int addMinDiamonds = 10;
    [SerializeField]
    private int addMaxDiamonds = 20;
    [SerializeField]
    private int addMinGold = 10;
    [SerializeField]
    private int addMaxGold = 20;

    [SerializeField]
    private float bonusChestTimer = 360.0f;
    [SerializeField]
    private int bonusMinDiamonds = 2;
    [SerializeField]
    private int bonusMaxDiamonds = 4;
    [SerializeField]
    private int bonusGoldCoeff = 3;

    public Item[] Items
    {
        get { return items; }
    }

    /// <summary>
    /// The result comes from Timer.GetEditorMinutes on every read, so callers never see the stored
    /// 240 directly.
    /// </summary>
    public float AddTimer
    {
        get { return Timer.GetEditorMinutes(addTimer); }
    }

    public int AddMinDiamonds
    {
        get { return addMinDiamonds; }
    }

    public int AddMaxDiamonds
    {
        get { return addMaxDiamonds; }
    }

    public int AddMinGold
    {
        get { return addMinGold; }
    }

    public int AddMaxGold
    {
        get { return addMaxGold; }
    }

    public AddScroll[] AddScrols
    {
        get { return addScrols; }
    }

    public float BonusChestTimer
    {
        get { return Timer.GetEditorMinutes(bonusChestTimer); }
    }

    public int BonusMinDiamonds
    {
        get { return bonusMinDiamonds; }
    }

    public int BonusMaxDiamonds
    {
        get { return bonusMaxDiamonds; }
    }

    public int BonusGoldCoeff
    {
        get { return bonusGoldCoeff; }
    }
}
