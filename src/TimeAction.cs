/*
 * Grants the dungeon GUI extra time worth ten times the hero's Power, plays an effect on the
 * player, then returns the base BottleAction coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeAction : BottleAction
{
    [SerializeField]
    private ParticleSystem effect;

    private int Value
    {
        get
        {
            return Game.Model.CurrentHero.Power * 10;
        }
    }

    public override System.Collections.IEnumerator Action(ItemModel item)
    {
        // Passes the player's offset from the camera as the first argument; Power 3 adds 30.
        Game.GUI.Dangeon.AddTime(Game.Dangeon.Player.transform.position - Game.MainCamera.transform.position, 0, Value, false);
        PlayerView.PlayEffect(effect, true, false);

        return base.Action(item);
    }

    public override string GetDescription(ScrollSettings settings)
    {
        return string.Format(settings.Description, Value);
    }
}
