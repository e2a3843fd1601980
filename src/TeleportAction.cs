/*
 * Moves the player to a highlighted free cell within MoveValue, which is 3 plus half of
 * LightningMagic rounded up; LightningMagic 3 gives 5.
 */
using System;
using UnityEngine;

public class TeleportAction : ScrollAction
{
    [SerializeField]
    private int moveValue = 3;

    private int MoveValue
    {
        get
        {
            return moveValue + Mathf.CeilToInt(Game.Model.CurrentHero.LightningMagic / 2f);
        }
    }

    public override void Hilight(Point pos)
    {
        PlayerController.HilightFree(pos, MoveValue);
    }

    public override void Action(ScrollAction.ActionEventArgs e)
    {
        base.Action(e);
        // MovePlayer takes an offset, so the chosen cell is converted relative to the player's
        // current position.
        Game.Dangeon.CurrentRoom.Controller.MovePlayer(e.Position - PlayerView.Model.Position, false, true);
    }

    public override string GetDescription(ScrollSettings settings)
    {
        return string.Format(settings.Description, MoveValue);
    }
}
