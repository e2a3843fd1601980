/*
 * Achievement for lightning scrolls used: activated at 10 uses.
 */
using System;

[Serializable]
public class LightningAchievement : Achievement
{
	public LightningAchievement() : base("ACH_LIGHTNING_SCROLL", 10) {}
}
