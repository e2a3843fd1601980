/*
 * Saved state of one quest item held by the hero: its settings, wrapped in a SettingsValue, and a
 * count that starts at 1 when created and can then be set to any value.
 */
using System;

[Serializable]
public class QuestItemModel : BaseModel
{
	private SettingsValue<QuestItemSettings> settings;
	private int count;

	public QuestItemModel(QuestItemSettings settings)
	{
		this.settings = new SettingsValue<QuestItemSettings>(settings);
		count = 1;
	}

	public QuestItemSettings Settings
	{
		get
		{
			return settings.Value;
		}
	}

	public int Count
	{
		get
		{
			return count;
		}

		set
		{
			count = value;
		}
	}
}
