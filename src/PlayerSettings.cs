/*
 * Holds player progression and economy tuning: XP needed per level, starting diamonds, currency
 * exchange, heal time and cost, resurrection percent and price, and the amount and cost of added
 * time.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSettings : BaseSettings
{
    /// <summary>
    /// The property returns this array itself rather than a copy.
    /// </summary>
    [SerializeField]
    private int[] xpPerLevel;

    public int[] XpPerLevel
    {
        get { return xpPerLevel; }
    }

    [SerializeField]
    private int diamondsOnStart = 10;

    [SerializeField]
    private int currencyExchange = 50;

    [SerializeField]
    private float baseHealTime = 2.0f;

    [SerializeField]
    private float healTimeCoeff = 1.5f;

    [SerializeField]
    private float maxHealTime = 480.0f;

    [SerializeField]
    private float healCostDivider = 5;

    [SerializeField]
    private int resurrectPercent = 50;

    [SerializeField]
    private int resurrectPrice = 20;

    [SerializeField]
    private int timeAdd = 100;

    [SerializeField]
    private int timeCost = 30;

    private float Warnings
    {
        get
        {
            return diamondsOnStart + currencyExchange + baseHealTime + healTimeCoeff + maxHealTime + 
                healCostDivider + resurrectPercent + resurrectPrice + timeAdd + timeCost;
        }
    }
}
