/*
 * Base of the achievement trackers that Achievements holds: a name, a target and a saved counter.
 * AddValue raises the counter and activates the achievement once it reaches the target; ResetValue
 * starts the count again. ValueEventEqual and ValueEventMoreOrEqual test a reported value against
 * the target directly. Activation goes through Game.Model.Achievements.Activate.
 */
using System;

[Serializable]
public class Achievement
{
	private string name;
	private int target;
	private int value;

	public Achievement(string name, int target)
	{
		this.name = name;
		this.target = target;
	}

	public int Value
	{
		get { return value; }
	}

	public void Activate()
	{
		Game.Model.Achievements.Activate(name);
	}

	public void AddValue(int add)
	{
		value += add;
		if (value >= target)
			Activate();
	}

	public void ResetValue()
	{
		value = 0;
	}

	public void ValueEventEqual(int eventValue)
	{
		if (eventValue == target)
			Activate();
	}

	public void ValueEventMoreOrEqual(int eventValue)
	{
		if (eventValue >= target)
			Activate();
	}
}
