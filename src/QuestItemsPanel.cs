/*
 * Rebuilds the panel of the hero's quest items. Refresh hides all children, creates a QuestItem
 * for every QuestItemModel, and then reuses or creates a ComplateQuestItem for each entry in
 * ComplateQuestItems. Only entries still held remain in its list, which GetItem searches by model.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestItemsPanel : GameBehaviour
{
	#region Fields and properties (inspector)

	[SerializeField] private QuestItem questItemTemplate;
	[SerializeField] private ComplateQuestItem complateQuestItemTemplate;

	#endregion



	#region Fields and properties

	private List<ComplateQuestItem> complateQuestItems = new List<ComplateQuestItem>();

	#endregion



	#region Methods

	public void Refresh()
	{
		// Every child is hidden first; only the entries matched or created below are shown again.
		this.SetActiveChildren(false);

		// Existing entries for items the hero still holds are shown again before the QuestItem
		// panels are added.
		foreach (ItemModel itemModel in Game.Model.CurrentHero.ComplateQuestItems)
		{
			foreach (ComplateQuestItem complateQuestItem in complateQuestItems)
			{
				if (complateQuestItem.Model == itemModel)
				{
					complateQuestItem.gameObject.SetActive(true);

					break;
				}
			}
		}

		foreach (QuestItemModel questItemModel in Game.Model.CurrentHero.QuestItems)
		{
			QuestItem panel = DynamicBehaviour.GetInstance<QuestItem>(questItemTemplate);
			panel.Model = questItemModel;
			panel.transform.SetParent(transform, false);
		}

		List<ComplateQuestItem> aliveComplateQuestItems = new List<ComplateQuestItem>();

		foreach (ItemModel itemModel in Game.Model.CurrentHero.ComplateQuestItems)
		{
			ComplateQuestItem item = null;

			foreach (ComplateQuestItem complateQuestItem in complateQuestItems)
			{
				if (complateQuestItem.Model == itemModel)
				{
					item = complateQuestItem;

					break;
				}
			}

			if (item == null)
			{
				// New completed-item entries start fully visible, with ItemAlpha 1.
				item = DynamicBehaviour.GetInstance<ComplateQuestItem>(complateQuestItemTemplate);
				item.ItemAlpha = 1;
				item.Model = itemModel;
			}

			item.transform.SetParent(transform, false);
			item.transform.SetAsLastSibling();

			aliveComplateQuestItems.Add(item);
		}

		// Entries for items no longer held drop out of the list here and remain hidden from the
		// step at the top.
		complateQuestItems.Clear();
		complateQuestItems = aliveComplateQuestItems;
	}

	public ComplateQuestItem GetItem(ItemModel itemModel)
	{
		foreach (ComplateQuestItem complateQuestItem in complateQuestItems)
		{
			if (complateQuestItem.Model == itemModel)
			{
				return complateQuestItem;
			}
		}

		return null;
	}

	#endregion
}
