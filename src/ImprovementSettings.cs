/*
 * Describes a hero improvement with a localized name and description, a value of 1 and a level
 * range of 1 to 100 by default. MinLevel still loads data saved as HeroLevel.
 */
using I2.Loc;
using UnityEngine.Serialization;

public class ImprovementSettings : BaseSettings
{
    public LocalizedString Name;

    public LocalizedString Description;

    public int Value = 1;

    [FormerlySerializedAs("HeroLevel")]
    public int MinLevel = 1;

    public int MaxLevel = 100;
}
