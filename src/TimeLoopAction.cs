/*
 * Plays a start effect, waits 1.5 s, fades the player out, then calls the dungeon controller's
 * Undo with Power + 1. It does not return the base BottleAction coroutine. Instead it empties the
 * item's slot in the tools panel, or else in the hero dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimeLoopAction : BottleAction
{
    [SerializeField]
    private ParticleSystem beginEffect;

    private int Value
    {
        get
        {
            return Game.Model.CurrentHero.Power + 1;
        }
    }

    public override System.Collections.IEnumerator Action(ItemModel item)
    {
        PlayerView.PlayEffect(beginEffect, true, true);
        yield return Wait(1.5f);

        while (true)
        {
            // From opacity 1 this fade takes about 0.5 s, and the clamp stops it below 0.
            PlayerView.Opacity -= Time.deltaTime / 0.5f;
            if (PlayerView.Opacity <= 0)
            {
                PlayerView.Opacity = 0;
                break;
            }
            yield return null;
        }

        Game.Dangeon.Controller.Undo(Value);

        var slot = Game.GUI.ToolsPanel.GetSlot(item);
        if (slot == null)
            slot = Game.GUI.HeroDialog.GetSlot(item);

        if (slot != null)
            slot.SetItem(null, false, true);
    }

    public override string GetDescription(ScrollSettings settings)
    {
        return string.Format(settings.Description, Value);
    }
}
