/*
 * Achievement for gold earned by selling items: each sale adds its price, activated at 1000 gold.
 */
using System;

[Serializable]
public class SellAchievement : Achievement
{
	public SellAchievement() : base("ACH_SELL", 1000) {}
}
