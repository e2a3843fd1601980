/*
 * Lightning scroll dealing LightningMagic plus 2, with no special case for fire demons. Each use
 * counts once toward the lightning scroll achievement.
 */
using System;
using UnityEngine;

public class LightningAction : ScrollAction
{
    [SerializeField]
    private int attackValue = 2;

    private int AttackValue
    {
        get
        {
            return Game.Model.CurrentHero.LightningMagic + attackValue;
        }
    }

    public override void Hilight(Point pos)
    {
        // Highlights enemies as the storm scrolls do, but Action below attacks only the enemy at
        // the chosen position.
        PlayerController.HilightEnemies(pos);
    }

    public override void Action(ScrollAction.ActionEventArgs e)
    {
        base.Action(e);
        PlayerController.AttackEnemy(e.Position);
        Game.Model.Achievements.LightningScroll.AddValue(1);
    }

    public override string Check()
    {
        // Needs LightningMagic of at least 1 - 2 = -1.
        if (AttackValue < 1)
            return string.Format(Strings.Messages.NeedMagic, Strings.Items_Types.LightningMagic, 1 - attackValue);
        return null;
    }

    public override AttackAttributes OnAttack(DangeonObject hitObject)
    {
        return new AttackAttributes(AttackValue, 0);
    }

    public override string GetDescription(ScrollSettings settings)
    {
        return string.Format(settings.Description, AttackValue);
    }
}
