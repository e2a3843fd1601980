/*
 * Achievement for ice scrolls used (ice arrow and ice storm): activated at 10 uses.
 */
using System;

[Serializable]
public class IceAchievement : Achievement
{
	public IceAchievement() : base("ACH_ICE_SCROLL", 10) {}
}
