/*
 * A controller around a character model, with public fields for a start quest and a quest goal.
 */
using UnityEngine;

public class CharacterController : BaseController
{
	public PassiveQuestController StartQuest;
	public GoalController QuestGoal;

	public CharacterController(CharacterModel model)
	{
		this.Model = model;
	}

	public CharacterModel Model { get; private set; }
}
