/*
 * Adds this object's ScrollSettings to the current hero with 1 and the hero's Power as the two
 * numbers, the reverse of BloodLustAction's order. It plays its effect and sound, then returns the
 * base BottleAction coroutine.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoneSkinAction : BottleAction
{
    [SerializeField]
    private ParticleSystem effect;
    [SerializeField]
    private Sound sound;

    public override System.Collections.IEnumerator Action(ItemModel item)
    {
        Game.Model.CurrentHero.AddScroll(GetComponent<ScrollSettings>(), 1, Value);
        PlayerView.PlayEffect(effect, true, false);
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
