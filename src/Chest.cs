/*
 * A view that creates its own ChestController, which pays out a chest in a coroutine started by
 * ShowChest: gold first, diamonds one second later if gold was also given, then each scroll as an
 * item.
 */
using System.Collections;
using UnityEngine;

public class Chest : BaseView
{
    #region public
    public new ChestController Controller
    {
        get { return base.Controller as ChestController; }
        set { base.Controller = value; }
    }
    #endregion

    #region protected
    protected override void Awake()
    {
        base.Awake();
        Controller = new ChestController();
    }
    #endregion
}

public class ChestController : BaseController
{
    #region public
    public void ShowChest(int gold, int diamonds, ScrollSettings[] scrolls)
    {
		StartCoroutine(ShowChestAnimation(gold, diamonds, scrolls));
    }
    #endregion

	#region private
	private IEnumerator ShowChestAnimation(int gold, int diamonds, ScrollSettings[] scrolls)
	{
		bool wait = false;
		if (gold > 0)
		{
			Game.GUI.AddCurrency(new Price(gold, Currency.Gold));
			wait = true;
		}
		if (diamonds > 0)
		{
			// The pause only separates the two currency payouts; with no gold, diamonds are added
			// right away.
			if (wait)
			{
				yield return Wait(1f);
			}
			Game.GUI.AddCurrency(new Price(diamonds, Currency.Diamonds));
			wait = true;
		}
		if (scrolls != null)
		{
			foreach (var scroll in scrolls)
			{
				Game.GUI.AddItem(new ItemModel(scroll, null, null, false));
			}
		}
	}
	#endregion
}
