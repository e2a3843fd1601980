/*
 * Heals the current hero by their Power and shows the gain, then hands off to the base
 * BottleAction coroutine.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HealingAction : BottleAction
{
    [SerializeField]
    private Sound sound;

    public override System.Collections.IEnumerator Action(ItemModel item)
    {
        Game.Model.Tutorial.IsShowHealthTutorial = false;

        // Shows the real change rather than Value. If the Health setter caps the result, Health 8
        // with Power 5 and a cap of 10 reads "+2".
        int oldHealth = Game.Model.CurrentHero.Health;
        Game.Model.CurrentHero.Health += Value;
        PlayerView.ShowHeartFlowMessage("+" + (Game.Model.CurrentHero.Health - oldHealth));
        PlayerView.PlayEffect(Game.Dangeon.Effects.Health, true, false);
        sound.Play();

        return base.Action(item);
    }

    private int Value
    {
        get
        {
            return Game.Model.CurrentHero.Power;
        }
    }

    public override string GetDescription(ScrollSettings settings)
    {
        return string.Format(settings.Description, Value);
    }
}
