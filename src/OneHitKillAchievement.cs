/*
 * Achievement for kills in a row that each took one hit: a kill that needed more hits resets the count; activated at 10 in a row.
 */
using System;

[Serializable]
public class OneHitKillAchievement : Achievement
{
	public OneHitKillAchievement() : base("ACH_ONE_HIT_KILL", 10) {}
}
