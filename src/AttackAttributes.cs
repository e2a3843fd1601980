/*
 * Immutable pair of attack and healing amounts, both set only through the constructor.
 */
using UnityEngine;

public struct AttackAttributes
{
	public AttackAttributes(int attack, int healing)
	{
		AttackValue = attack;
		HealingValue = healing;
	}

	public int AttackValue { get; private set; }

	public int HealingValue { get; private set; }
}
