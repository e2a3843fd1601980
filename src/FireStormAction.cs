/*
 * Fire scroll that highlights enemies and attacks all of them from the chosen position for
 * FireMagic plus 1. Each use counts once toward the fire scroll achievement.
 */
using System;
using UnityEngine;

public class FireStormAction : ScrollAction
{
    [SerializeField]
    private int attackValue = 1;

    private int AttackValue
    {
        get
        {
            return Game.Model.CurrentHero.FireMagic + attackValue;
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
        Game.Model.Achievements.FireScroll.AddValue(1);
    }

    public override string Check()
    {
        // With attackValue 1 the minimum FireMagic reported is 0.
        if (AttackValue < 1)
            return string.Format(Strings.Messages.NeedMagic, Strings.Items_Types.FireMagic, 1 - attackValue);
        return null;
    }

    public override AttackAttributes OnAttack(DangeonObject hitObject)
    {
        // As in FireArrowAction, fire demons receive the damage in the second slot rather than the
        // first.
        if (hitObject is Unit && (hitObject as Unit).Model.UnitSettings.IsFireDiemon)
            return new AttackAttributes(0, AttackValue);
        return new AttackAttributes(AttackValue, 0);
    }

    public override string GetDescription(ScrollSettings settings)
    {
        return string.Format(settings.Description, AttackValue);
    }
}
