/*
 * Achievement for a hero's level: each level-up reports the new level, activated at level 10 or more.
 */
using System;

[Serializable]
public class PlayerLevelAchievement : Achievement
{
	public PlayerLevelAchievement() : base("ACH_PLAYER_LEVEL", 10) {}
}
