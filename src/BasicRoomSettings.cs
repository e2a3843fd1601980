/*
 * Gathers the numbers that tune generated dungeon rooms: rarity and scroll chance tables, step
 * sizes and coefficients, chances for hidden items, boxed monsters and monster count changes,
 * counts for barrels and sudden monsters, gold and time drop ranges with multipliers, base turns,
 * wall generation and difficulty. Each serialized field is exposed unchanged through a read-only
 * property, so the class holds no logic. Its only rules are its defaults. ScrollChanceSettings
 * pairs a scroll with a weight and is also used by character settings.
 */
using System;
using UnityEngine;

public class BasicRoomSettings : BaseSettings
{
    /// <summary>
    /// Rows keep the order set in the inspector, and each one pairs a Value with a Step.
    /// </summary>
    [SerializeField]
    private RarityChanceSettings[] rarityChances;

    [SerializeField]
    private ScrollChanceSettings[] scrollChances;

    [SerializeField]
    private int devider = 5;

    /// <summary>
    /// The defaults differ by direction: 10 for the decrement step and 5 for the increment step.
    /// Both coefficients below default to 0.2.
    /// </summary>
    [SerializeField]
    private int decStep = 10;

    [SerializeField]
    private int incStep = 5;

    [SerializeField]
    private float decCoeff = 0.2f;

    [SerializeField]
    private float incCoeff = 0.2f;

    /// <summary>
    /// This is a plain int with no range check, and its default is 50.
    /// </summary>
    [SerializeField]
    private int changeMonstersQuantitChance = 50;

    /// <summary>
    /// The property is named AddHpCoef, with a single f, so a search for the field name misses it.
    /// </summary>
    [SerializeField]
    private float addHpCoeff = 0.7f;

    [SerializeField]
    private int hideItemChance = 60;

    [SerializeField]
    private int boxedMonsterChance = 25;

    [SerializeField]
    private int barrelBox = 5;

    [SerializeField]
    private int suddenMonsters = 4;


    [SerializeField]
    private int itemsBy10Levels = 15;

    [SerializeField]
    private int scrollsBy10Levels = 20;

    [SerializeField]
    private int scrollsByLevelMaximum = 3;

    /// <summary>
    /// Gold drops are described by a probability, a drop range of 2 to 4 and a separate multiplier
    /// range of 2 to 8 by default. The time drop fields below use the same shape.
    /// </summary>
    [SerializeField]
    private int goldDropProbability = 50;

    [SerializeField]
    private int minGoldDrop = 2;

    [SerializeField]
    private int maxGoldDrop = 4;

    [SerializeField]
    private int minGoldMultipier = 2;

    [SerializeField]
    private int maxGoldMultipier = 8;

    /// <summary>
    /// The default is 10, a fifth of the gold drop probability, and the drop range is wider at 2 to
    /// 10.
    /// </summary>
    [SerializeField]
    private int timeDropProbability = 10;

    [SerializeField]
    private int minTimeDrop = 2;

    [SerializeField]
    private int maxTimeDrop = 10;

    [SerializeField]
    private int minTimeMultipier = 2;

    [SerializeField]
    private int maxTimeMultipier = 8;


    /// <summary>
    /// This field is read through TurnsBase, which reverses the field's name.
    /// </summary>
    [SerializeField]
    private int baseTurns = 400;

    /// <summary>
    /// This base room count is paired with wallsGenerateRoomsChanceIncrease, which defaults to 10.
    /// How the two combine is left to the code that reads them.
    /// </summary>
    [SerializeField]
    private int wallsGenerateBaseRooms = 2;

    [SerializeField]
    private int wallsGenerateRoomsChanceIncrease = 10;

    [SerializeField]
    private int dangeonDifficulty = 3;

    public int Devider
    {
        get { return devider; }
    }

    public int DecStep
    {
        get { return decStep; }
    }

    public int IncStep
    {
        get { return incStep; }
    }

    public float DecCoeff
    {
        get { return decCoeff; }
    }

    public float IncCoeff
    {
        get { return incCoeff; }
    }

    public int ChangeMonstersQuantitChance
    {
        get { return changeMonstersQuantitChance; }
    }

    public float AddHpCoef
    {
        get { return addHpCoeff; }
    }

    public int HideItemChance
    {
        get { return hideItemChance; }
    }

    public int BoxedMonsterChance
    {
        get { return boxedMonsterChance; }
    }

    public int BarrelBox
    {
        get { return barrelBox; }
    }

    public int SuddenMonsters
    {
        get { return suddenMonsters; }
    }

    public int ItemsBy10Levels
    {
        get { return itemsBy10Levels; }
    }

    public int ScrollsBy10Levels
    {
        get { return scrollsBy10Levels; }
    }

    public int ScrollsByLevelMaximum
    {
        get { return scrollsByLevelMaximum; }
    }

    public ScrollChanceSettings[] ScrollChances
    {
        get { return scrollChances; }
    }

    public RarityChanceSettings[] RarityChances
    {
        get { return rarityChances; }
    }

    public int GoldDropProbability
    {
        get { return goldDropProbability; }
    }

    public int MinGoldDrop
    {
        get { return minGoldDrop; }
    }

    public int MaxGoldDrop
    {
        get { return maxGoldDrop; }
    }

    public int MinGoldMultipier
    {
        get { return minGoldMultipier; }
    }

    public int MaxGoldMultipier
    {
        get { return maxGoldMultipier; }
    }

    public int TimeDropProbability
    {
        get { return timeDropProbability; }
    }

    public int MinTimeDrop
    {
        get { return minTimeDrop; }
    }

    public int MaxTimeDrop
    {
        get { return maxTimeDrop; }
    }

    public int MinTimeMultipier
    {
        get { return minTimeMultipier; }
    }

    public int MaxTimeMultipier
    {
        get { return maxTimeMultipier; }
    }

    public int TurnsBase
    {
        get { return baseTurns; }
    }

    public int WallsGenerateBaseRooms
    {
        get { return wallsGenerateBaseRooms; }
    }

    public int WallsGenerateRoomsChanceIncrease
    {
        get { return wallsGenerateRoomsChanceIncrease; }
    }

    public int DangeonDifficulty
    {
        get { return dangeonDifficulty; }
    }
}

/// <summary>
/// One serializable row of a scroll chance table, used by both BasicRoomSettings and
/// CharacterSettings.
/// </summary>
[Serializable]
public class ScrollChanceSettings
{
    public ScrollSettings Type;
    /// <summary>
    /// Each new row starts at 10 unless it is changed in the inspector.
    /// </summary>
    public int Value = 10;
}
