/*
 * Achievement for fire scrolls used (fire arrow and fire storm): activated at 10 uses.
 */
using System;

[Serializable]
public class FireScrollAchievement : Achievement
{
	public FireScrollAchievement() : base("ACH_FIRE_SCROLL", 10) {}
}
