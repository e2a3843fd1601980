/*
 * Mirrors the current hero's active scrolls as a vertical stack of buff icons, rebuilt every frame
 * in Update. Counts are zeroed, refilled from the scrolls (creating icons for new ones), icons
 * left at zero are released, and the rest get new target heights so they slide into place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BufIcons : GameBehaviour
{
	#region public
	#endregion
	
	#region protected
	protected override void Update()
	{
		base.Update();
	

		foreach (var buf in icons)
		{
			buf.Count = 0;
		}

		foreach (HeroModel.ActiveScroll activeScroll in Game.Model.CurrentHero.ActiveScrolls)
		{
			bool isExists = false;
			foreach (var buf in icons)
			{
				if (buf.Scroll == activeScroll.Scroll)
				{
					buf.Count = Mathf.Max (buf.Count, activeScroll.Count);
					isExists = true;
				}
			}
			if (!isExists)
			{
				BufIcon icon = Instantiate(bufIconTemplate);
				icon.Scroll = activeScroll.Scroll;
				icon.Count = activeScroll.Count;
				icon.Sprite = activeScroll.Scroll.Sprite;
				icon.transform.SetParent(transform, false);
				icon.Y.BeginValue = icons.Count * height;
				icons.Add(icon);
			}
		}

		for (int i = 0; i < icons.Count; i++)
		{
			// i-- keeps the index on the element that shifted into the removed slot.
			if (icons[i].Count == 0)
			{
				icons[i].CanDestroy = true;
				icons.RemoveAt(i);
				i--;
			}
		}

		for (int i = 0; i < icons.Count; i++)
		{
			icons[i].Y.EndValue = i * height;
		}
	}
	#endregion
	
	#region private
	[SerializeField]
	private BufIcon bufIconTemplate;
	private List <BufIcon> icons = new List<BufIcon>();
	private const float height = 75;
	#endregion
}
