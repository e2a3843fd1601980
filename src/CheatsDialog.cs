/*
 * On opening, shows only the cheat buttons allowed in the current village or dungeon mode and
 * stacks them downward; hidden ones take no slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheatsDialog: Dialog
{
	#region public
	#endregion
	#region protected
	protected override void OnOpening ()
	{
		base.OnOpening ();

		float x = -15;
		float delta = 40;
		for (int i = 0; i < items.childCount; i++)
		{
			var item = items.GetChild(i).GetComponent<CheatButton>();
			if (item.IsVillage && Game.IsVillage || 
			    item.IsDangeon && Game.IsDangeon)
			{
				item.gameObject.SetActive(true);
				var rect = item.GetComponent<RectTransform>();
				rect.anchoredPosition = new Vector2(0, x);
				// The first shown button sits at -15, the second at -55, the third at -95.
				x -= delta;
				continue;
			}
			item.gameObject.SetActive(false);
		}
	}
	#endregion
	#region private
	[SerializeField]
	private Transform items;
	#endregion
}
