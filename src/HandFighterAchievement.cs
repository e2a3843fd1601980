/*
 * Achievement for enemies the player killed without a weapon: activated at 10 kills.
 */
using System;

[Serializable]
public class HandFighterAchievement : Achievement
{
	public HandFighterAchievement() : base("ACH_HAND_FIGHTER", 10) {}
}
