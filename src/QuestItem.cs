/*
 * A button for one collected quest item that shows its count. When any active quest's current
 * stage asks to collect this item, it shows the count over the sum of those goals, such as "2/5".
 * Setting Model swaps the sprite and refreshes the text at once by calling Update. A click
 * searches the active quests for a quest related to this item and opens that quest in the journal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestItem : DynamicBehaviour
{
	#region Fields and properties (inspector)

	[SerializeField] private Image image;
	[SerializeField] private Text text;

	#endregion



	#region Fields and properties

	private QuestItemModel model;

	public QuestItemModel Model
	{
		get
		{
			return model;
		}
		set
		{
			model = value;
			// The value must not be null, because its Settings are read immediately.
			image.sprite = model.Settings.Image;

			Update();
		}
	}

	#endregion



	#region Methods

	protected override void Awake()
	{
		base.Awake();

		GetComponent<Button>().onClick.AddListener(OnClick);
	}

	protected override void Update()
	{
		base.Update();

		if (model != null)
		{
			int count = 0;

			// Goals from several quests for the same item add up: two quests asking for 3 and 2,
			// with one item held, give "1/5".
			foreach (KeyValuePair<Guid, ActiveQuestController> keyValuePair in Game.QuestSystem.ActiveQuests)
			{
				QuestSettings.Item questItem = keyValuePair.Value.Model.CurrentStage;

				if (questItem != null)
				{
					if (questItem.Goal.Type == QuestSettings.QuestGoal.GoalType.CollectQuestItems && questItem.Goal.QuestItem == model.Settings)
					{
						count += questItem.Goal.Value;
					}
				}
			}

			// When no current goal wants this item, only the plain count is shown.
			if (count == 0)
			{
				text.text = model.Count.ToString();
			}
			else
			{
				text.text = model.Count + "/" + count;
			}
		}
	}

	private void OnClick()
	{
		// Search order: first a quest whose current goal collects this item; then, quest by quest,
		// any stage up to the current one that collects it; then earlier stages whose actions, or
		// the dialogs those actions start, add the item. The first match opens the journal, and
		// with no match nothing happens.
		foreach (KeyValuePair<Guid, ActiveQuestController> keyValuePair in Game.QuestSystem.ActiveQuests)
		{
			if (keyValuePair.Value.Goal.Settings.Type == QuestSettings.QuestGoal.GoalType.CollectQuestItems && keyValuePair.Value.Goal.Settings.QuestItem == model.Settings)
			{
				Game.GUI.QuestJournalDialog.Open(keyValuePair.Value);

				return;
			}
		}

		foreach (KeyValuePair<Guid, ActiveQuestController> keyValuePair in Game.QuestSystem.ActiveQuests)
		{
			// Clamped so that a StageIndex past the last stage still indexes inside Items.
			var stageIndex = Math.Min(keyValuePair.Value.Model.StageIndex, keyValuePair.Value.Model.Settings.Items.Count - 1);

			for (int i = 0; i <= stageIndex; i++)
			{
				var questItem = keyValuePair.Value.Model.Settings.Items[i];
				if (questItem.Goal.Type == QuestSettings.QuestGoal.GoalType.CollectQuestItems && questItem.Goal.QuestItem == model.Settings)
				{
					Game.GUI.QuestJournalDialog.Open(keyValuePair.Value);
					return;
				}
			}

			// Only stages strictly before the current one are searched for actions that add the
			// item.
			for (int i = 0; i < stageIndex; i++)
			{
				var questItem = keyValuePair.Value.Model.Settings.Items[i];
				foreach (QuestSettings.QuestAction questAction in questItem.Actions)
				{
					switch (questAction.Type)
					{
						case QuestSettings.QuestAction.ActionType.AddQuestItem:
							if (questAction.QuestItem == model.Settings)
							{
								Game.GUI.QuestJournalDialog.Open(keyValuePair.Value);
								return;
							}
							break;
						case QuestSettings.QuestAction.ActionType.Dialog:
							for (int j = 0; j < questAction.Dialog.Count; j++)
							{
								var dialogSettings = questAction.Dialog.GetItem(j);
								foreach (QuestSettings.QuestAction action in dialogSettings.Actions)
								{
									if (action.Type == QuestSettings.QuestAction.ActionType.AddQuestItem && action.QuestItem == model.Settings)
									{
										Game.GUI.QuestJournalDialog.Open(keyValuePair.Value);
										return;
									}
								}
							}


							break;
					}
				}
			}
		}
	}

	#endregion
}
