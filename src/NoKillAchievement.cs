/*
 * Achievement for finishing a dungeon level without killing anyone: BeginLevel starts watching,
 * Kill spoils the level, and EndLevel activates it when the watched level had no kill.
 */
using System;

[Serializable]
public class NoKillAchievement : Achievement
{
	private bool isLevel;
	private bool isKill;

	public NoKillAchievement() : base("ACH_NO_KILL", 1) {}

	public void BeginLevel()
	{
		isLevel = true;
		isKill = false;
	}

	public void Kill()
	{
		isKill = true;
	}

	public void EndLevel()
	{
		if (isLevel && !isKill)
			Activate();
		isLevel = false;
	}
}
