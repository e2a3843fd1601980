/*
 * Fire scroll that hits the single enemy at the chosen cell along a highlighted line for the
 * hero's FireMagic plus 2. Each use counts once toward the fire scroll achievement.
 */
using System;
using UnityEngine;

public class FireArrowAction : ScrollAction
{
    [SerializeField]
    private int attackValue = 2;

    private int AttackValue
    {
        get
        {
            return Game.Model.CurrentHero.FireMagic + attackValue;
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
        Game.Model.Achievements.FireScroll.AddValue(1);
    }

    public override string Check()
    {
        // 1 - attackValue is the lowest FireMagic that lifts AttackValue to 1; with attackValue 2
        // the scroll needs FireMagic of at least -1.
        if (AttackValue < 1)
            return string.Format(Strings.Messages.NeedMagic, Strings.Items_Types.FireMagic, 1 - attackValue);
        return null;
    }

    public override AttackAttributes OnAttack(DangeonObject hitObject)
    {
        // Fire demons get the damage in the second AttackAttributes slot instead of the first.
        if (hitObject is Unit && (hitObject as Unit).Model.UnitSettings.IsFireDiemon)
            return new AttackAttributes(0, AttackValue);
        return new AttackAttributes(AttackValue, 0);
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
        return string.Format(settings.Description, AttackValue);
    }
}
