/*
 * Achievement for bottles drunk: activated at 20 bottles.
 */
using System;

[Serializable]
public class BottlesAchievement : Achievement
{
	public BottlesAchievement() : base("ACH_BOTTLES", 20) {}
}
