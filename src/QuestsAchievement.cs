/*
 * Achievement for completed quests: QuestSystem adds 1 per quest, activated at 10.
 */
using System;

[Serializable]
public class QuestsAchievement : Achievement
{
	public QuestsAchievement() : base("ACH_QUESTS", 10) {}
}
