/*
 * DefaultAmuletAction keeps the base behaviour. ElementAction draws an element index when it
 * begins and uses it for both the effect and the attack. Indices 0, 1 and 2 map to the fire storm,
 * ice storm and lightning templates, with attack FireMagic, IceMagic or LightningMagic plus 1. Any
 * other index gives no template and attack 1.
 */
using System;
using UnityEngine;

public class DefaultAmuletAction : AmuletAction
{
}

public class ElementAction : AmuletAction
{
    private int elementIndex;

    public override void Begin()
    {
        base.Begin();

        this.elementIndex = Utils.Random.Next(0, 3);
    }

    public override AttackEffect GetEffectTemplate()
    {
        switch (elementIndex)
        {
            case 0: return Game.Settings.Scrolls.FireStorm.EffectTemplate;
            case 1: return Game.Settings.Scrolls.IceStorm.EffectTemplate;
            case 2: return Game.Settings.Scrolls.Lightning.EffectTemplate;
        }

        return null;
    }

    public override AttackAttributes GetAttack()
    {
        switch (elementIndex)
        {
            case 0: return new AttackAttributes(Game.Model.CurrentHero.FireMagic + 1, 0);
            case 1: return new AttackAttributes(Game.Model.CurrentHero.IceMagic + 1, 0);
            case 2: return new AttackAttributes(Game.Model.CurrentHero.LightningMagic + 1, 0);
        }

        return new AttackAttributes(1, 0);
    }

    public override bool IsFire
    {
        get
        {
            switch (elementIndex)
            {
                case 0: return false;
                case 1: return false;
                case 2: return false;
            }

            return false;
        }
    }
}
