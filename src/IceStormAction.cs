/*
 * Ice scroll that highlights enemies and runs an attack on all of them from the chosen position.
 * Each unit hit is frozen for IceMagic plus 2, doubled for fire demons, and each use counts once
 * toward the ice scroll achievement.
 */
using System;
using UnityEngine;

public class IceStormAction : ScrollAction
{
    [SerializeField]
    private int freezingValue = 2;

    private int FreezingValue
    {
        get
        {
            return Game.Model.CurrentHero.IceMagic + freezingValue;
        }
    }

    public override void Hilight(Point pos)
    {
        PlayerController.HilightEnemies(pos);
    }

    public override void Action(ScrollAction.ActionEventArgs e)
    {
        base.Action(e);
        PlayerController.AttackAllEnemies(e.Position);
        Game.Model.Achievements.IceScroll.AddValue(1);
    }

    public override string Check()
    {
        // With freezingValue 2 the scroll needs IceMagic of at least -1.
        if (FreezingValue < 1)
            return string.Format(Strings.Messages.NeedMagic, Strings.Items_Types.IceMagic, 1 - freezingValue);
        return null;
    }

    public override AttackAttributes OnAttack(DangeonObject hitObject)
    {
        Unit unit = hitObject as Unit;
        if (unit != null)
        {
            if (unit.Model.UnitSettings.IsFireDiemon)
                unit.Controller.DoFreezing(FreezingValue * 2);
            else
                unit.Controller.DoFreezing(FreezingValue);
        }
        
        // Every object hit, unit or not, gets the same fixed attributes; the freezing above is the
        // only per-unit effect.
        return new AttackAttributes(-1, 0);
    }

    public override string GetDescription(ScrollSettings settings)
    {
        return string.Format(settings.Description, FreezingValue);
    }
}
