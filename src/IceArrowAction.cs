/*
 * Ice scroll that hits the enemy at the chosen cell, freezes it and counts toward the ice scroll
 * achievement. Damage is IceMagic plus 1 and freezing is IceMagic plus 3.
 */
using System;
using UnityEngine;

public class IceArrowAction : ScrollAction
{
    [SerializeField]
    private int attackValue = 1;
    [SerializeField]
    private int freezingValue = 3;

    private int AttackValue
    {
        get
        {
            return Game.Model.CurrentHero.IceMagic + attackValue;
        }
    }

    private int FreezingValue
    {
        get
        {
            return Game.Model.CurrentHero.IceMagic + freezingValue;
        }
    }

    public override void Hilight(Point pos)
    {
        PlayerController.HilightLine(pos);
    }

    public override void Action(ScrollAction.ActionEventArgs e)
    {
        base.Action(e);
        PlayerController.AttackEnemy(e.Position);
        Game.Model.Achievements.IceScroll.AddValue(1);
    }

    public override string Check()
    {
        // Both values share IceMagic, so the stricter floor wins: Max(1 - 1, 1 - 3) reports 0 as
        // the needed IceMagic.
        if (AttackValue < 1 || FreezingValue < 1)
            return string.Format(Strings.Messages.NeedMagic, Strings.Items_Types.IceMagic, Mathf.Max(1 - attackValue, 1 - freezingValue));
        return null;
    }

    public override AttackAttributes OnAttack(DangeonObject hitObject)
    {
        // Fire demons take double of both. With IceMagic 2 a normal unit gets 3 damage and 5
        // freezing, while a fire demon gets 6 and 10.
        if (hitObject is Unit && (hitObject as Unit).Model.UnitSettings.IsFireDiemon)
        {
            Unit unit = hitObject as Unit;
            if (unit != null)
                unit.Controller.DoFreezing(FreezingValue * 2);
            return new AttackAttributes(AttackValue * 2, 0);
        }
        else
        {
            // Non-unit objects are not frozen but still take the plain damage.
            Unit unit = hitObject as Unit;
            if (unit != null)
                unit.Controller.DoFreezing(FreezingValue);
            return new AttackAttributes(AttackValue, 0);
        }
    }

    public override bool IsFire
    {
        get
        {
            return true;
        }
    }

    public override string GetDescription(ScrollSettings settings)
    {
        return string.Format(settings.Description, AttackValue, FreezingValue);
    }
}
