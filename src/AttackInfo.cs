/*
 * Records one attack: the unit that attacked, the units it hit and the effect template to play.
 */
using System.Collections.Generic;

public class AttackInfo
{
	public AttackInfo(Unit attackUnit, List<Unit> hitUnits, AttackEffect effectTemplate)
	{
        AttackUnit = attackUnit;
        // Copies the list, so later changes to the caller's list don't alter this record.
        HitUnits = new List<Unit>(hitUnits);
		EffectTemplate = effectTemplate;
	}

	public Unit AttackUnit { get; private set; }

    public List<Unit> HitUnits { get; private set; }

	public AttackEffect EffectTemplate { get; private set; }
}
