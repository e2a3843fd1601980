/*
 * Bottle variant of ScrollAction: drinking shows flow messages, hands the turn logic a callback
 * that yields the bottle's effect, counts the achievement and turns off the scroll window.
 */
using System.Collections;

public class BottleAction: ScrollAction
{
  override public void Hilight(Point pos)
  {
    // Подсветка клетки вокруг игрока
    PlayerController.HilightPlayer(pos);
  }

  public sealed override void Action(ActionEventArgs e)
  {
    base.Action(e);

    Game.Dangeon.Player.ShowFlowMessage(string.Format(Strings.FlowMessages.Drink, e.Item.ItemSettings.Name));
    Game.Dangeon.Player.ShowFlowMessage(GetDescription(e.Item.ItemSettings as ScrollSettings));

    // The second argument is false only for the TimeLoop bottle; the effect itself comes from the
    // overridable Action(ItemModel) coroutine.
    PlayerController.CalcSkipTurnLogic(true, GetComponent<ScrollSettings >() != Game.Settings.Bottles.TimeLoop, () => Action(e.Item));
    Game.Model.Achievements.Bottles.AddValue(1);
    e.ActivateScrollWindow = false;
  }

  public virtual IEnumerator Action(ItemModel item) { yield break; }
  public override bool IsBottle
  {
    get { return true; }
  }

  public override bool IsShowScrollWindow
  {
    get { return false; }
  }
}
