/*
 * Returns the hero to the village. Action hands the private coroutine to CalcSkipTurnLogic. That
 * coroutine plays the teleport start effect, waits 1.5 s, fades the player out, marks the
 * dungeon's teleport as open and then shows the village. The scroll window is not shown for this
 * scroll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToVillageAction : ScrollAction
{
    public override void Hilight(Point pos)
    {
        PlayerController.HilightPlayer(pos);
    }

    public override void Action(ScrollAction.ActionEventArgs e)
    {
        base.Action(e);
        PlayerController.CalcSkipTurnLogic(true, false, Action);
    }

    public override bool IsShowScrollWindow
    {
        get
        {
            return false;
        }
    }

    private IEnumerator Action()
    {
        PlayerView.PlayEffect(Game.Dangeon.Player.Particles.TeleportBegin, false, true);
        yield return Wait(1.5f);

        while (true)
        {
            PlayerView.Opacity -= Time.deltaTime / 0.5f;
            if (PlayerView.Opacity <= 0)
            {
                PlayerView.Opacity = 0;
                break;
            }
            yield return null;
        }

        Game.Dangeon.Model.IsTeleportOpen = true;
        Game.ShowVillage(true, true);
    }
}
