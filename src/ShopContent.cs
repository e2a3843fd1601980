/*
 * Drop target for the shop area. It passes a drop to the hero dialog's shop or workshop handler
 * according to the dialog type and cancels it for any other type before the base handling runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShopContent : DragDropBehaviour, IPointerClickHandler
{
    #region DragDropBehaviour methods
    protected override void OnDrop(DropEventArgs e)
    {
        switch (Game.GUI.HeroDialog.Type)
        {
            case HeroDialog.HeroDialogType.Shop:
                Game.GUI.HeroDialog.OnShopContentDroped(e);
                break;
            case HeroDialog.HeroDialogType.Workshop:
                Game.GUI.HeroDialog.OnWorkshopContentDroped(e);
                break;
            default:
                e.IsCancel = true;
                break;
        }
        // The base handler runs after the flag is set, whichever case ran.
        base.OnDrop(e);
    }
    #endregion
    #region IPointerClickHandler
    void IPointerClickHandler.OnPointerClick(PointerEventData e)
    {
    }
    #endregion
}
