/*
 * Achievement for items repaired: activated at 10 repairs.
 */
using System;

[Serializable]
public class RepairAchievement : Achievement
{
	public RepairAchievement() : base("ACH_REPAIR", 10) {}
}
