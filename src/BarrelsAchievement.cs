/*
 * Achievement for barrels broken: activated at 50 barrels.
 */
using System;

[Serializable]
public class BarrelsAchievement : Achievement
{
	public BarrelsAchievement() : base("ACH_BARRELS", 50) {}
}
