/*
 * Achievement for enemies killed by the player: activated at 100 kills.
 */
using System;

[Serializable]
public class EnemiesAchievement : Achievement
{
	public EnemiesAchievement() : base("ACH_ENEMIES", 100) {}
}
