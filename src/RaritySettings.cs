/*
 * Describes one rarity tier: an index, a localized name, limits and chance weights for a first and
 * a second bonus, a skill chance, random step ranges with and without a skill, a skill chance
 * weight and a repair time.
 */
using System;
using System.Xml.Serialization;
using I2.Loc;
using UnityEngine;

public class RaritySettings : BaseSettings
{
    public int Index;
    public LocalizedString Name;

    public int FirstBonusValue = 1;
    public int FirstBonusMaximumSteps;
    public int FirstBonusChanceWeight;
    public RandomSettings StepsWithoutSkill = new RandomSettings(1, 2);

    public int SkillChance;
    public RandomSettings StepsWithSkill = new RandomSettings(4, 5);

    public int SecondBonusMaximumSteps = 2;
    public int SecondBonusChanceWeight = 1;
    public RandomSettings SkillSteps = new RandomSettings(1, 2);

    public int SkillChanceWeight = 2;

    [SerializeField]
    private float repairTime = 1.0f;

    private float Warnings
    {
        get
        {
            return repairTime;
        }
    }
}
