/*
 * Consumes a bottle to add this object's ScrollSettings to the current hero, passing the hero's
 * Power and 3 as the two numbers. It then plays its effect and sound and returns the base
 * BottleAction coroutine to finish the use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BloodLustAction : BottleAction
{
    [SerializeField]
    private ParticleSystem effect;
    [SerializeField]
    private Sound sound;

    private int Value
    {
        get
        {
            return Game.Model.CurrentHero.Power;
        }
    }

    public override System.Collections.IEnumerator Action(ItemModel item)
    {
        Game.Model.CurrentHero.AddScroll(GetComponent<ScrollSettings>(), Value, 3);
        PlayerView.PlayEffect(effect, true, false);
        sound.Play();

        return base.Action(item);
    }

    public override string GetDescription(ScrollSettings settings)
    {
        return string.Format(settings.Description, Value);
    }
}
