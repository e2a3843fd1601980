/*
 * Achievement for enemies the player killed with arrows: activated at 50 kills.
 */
using System;

[Serializable]
public class BowKillAchievement : Achievement
{
	public BowKillAchievement() : base("ACH_BOW_KILL", 50) {}
}
