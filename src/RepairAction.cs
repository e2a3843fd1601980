/*
 * Opens the hero dialog's repair view with Repair as its callback and sets ActivateScrollWindow to
 * false on the event arguments.
 */
using System;
using UnityEngine;

public class RepairAction : ScrollAction
{
    public override void Hilight(Point pos)
    {
        PlayerController.HilightPlayer(pos);
    }

    public override void Action(ScrollAction.ActionEventArgs e)
    {
        base.Action(e);
        Game.GUI.HeroDialog.OpenRepair(Repair);
        e.ActivateScrollWindow = false;
    }

    private void Repair()
    {

    }
}
