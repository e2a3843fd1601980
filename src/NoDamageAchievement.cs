/*
 * Achievement for rooms passed in a row without taking damage: BeginRoom starts watching a room,
 * Damage spoils it, and EndRoom counts a clean room or resets the count after a hit. Activated at
 * 10 clean rooms in a row.
 */
using System;

[Serializable]
public class NoDamageAchievement : Achievement
{
	private bool isRoom;
	private bool isDamage;

	public NoDamageAchievement() : base("ACH_NO_DAMAGE", 10) {}

	public void BeginRoom()
	{
		isRoom = true;
		isDamage = false;
	}

	public void Damage()
	{
		isDamage = true;
	}

	public void EndRoom()
	{
		if (isRoom)
		{
			if (isDamage)
				ResetValue();
			else
				AddValue(1);
		}
		isRoom = false;
	}
}
