/*
 * Achievement for finishing a dungeon level without the player being killed: BeginLevel starts
 * watching, Die spoils the level, and EndLevel activates it when the watched level had no death.
 */
using System;

[Serializable]
public class NoDieAchievement : Achievement
{
	private bool isLevel;
	private bool isDie;

	public NoDieAchievement() : base("ACH_NO_DIE", 1) {}

	public void BeginLevel()
	{
		isLevel = true;
		isDie = false;
	}

	public void Die()
	{
		isDie = true;
	}

	public void EndLevel()
	{
		if (isLevel && !isDie)
			Activate();
		isLevel = false;
	}
}
