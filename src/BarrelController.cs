/*
 * Handles attacks on a barrel. Hits lower the health on the view's model, and at zero the barrel
 * breaks: the break plays, it is counted for achievements, hero statistics and quests, and it is
 * marked as gone. Item barrels reveal the items on their cell, and enemy barrels spawn a monster
 * that can also turn some other unbroken empty barrels into monsters. Any break where neither of
 * those happens rolls for gold and, while turns are active, for bonus turns.
 */
using System.Collections.Generic;
using UnityEngine;

public class BarrelController : BaseController
{
	public BarrelController(Barrel view) 
	{
		this.View = view;
	}

	public Barrel View { get; private set; }

	public BarrelModel Model
	{
		get { return View.Model; }
	}

	/// <summary>
	/// Health is clamped at zero, so an attack of 5 on 3 health leaves 0 and breaks the barrel. Any
	/// health left over only plays the hit animation.
	/// </summary>
	public void Hit(int attack)
	{
		Model.Health = Mathf.Max(0, Model.Health - attack);

		if (Model.Health > 0)
		{
			View.PlayHit(true);
		}
		else 
		{
			View.PlayBreak();

			Game.Model.Achievements.Barrels.AddValue(1);
			Game.Model.CurrentHero.CurrentStatistics.Barrels++;
			Game.QuestSystem.DoGoalEvent(GoalEvent.BreakBarrel());
			
			Model.IsExists = false;
			
			// Gold stays on unless a hidden item was revealed or the barrel held an enemy, so an
			// item barrel with nothing on its cell still rolls for gold.
			bool gold = true;
			switch(Model.Type)
			{
				case(BarrelType.Item):
					foreach(DangeonObjectModel model in Game.Dangeon.CurrentRoom.Model[Model.Position])
					{
						ItemModel item = model as ItemModel;
						if(item != null && item.IsExists)
						{
							item.IsVisible = true;
							gold = false;
						}
					}
					break;
				case(BarrelType.Enemy):
					gold = false;
					
					MakeEnemy();

					List<Barrel> emptyBarrels = new List<Barrel>();
					foreach(Barrel barrel in Game.Dangeon.CurrentRoom.Barrels)
					{
						if(barrel.Model.IsExists && barrel.Model.Type == BarrelType.Empty)
						{
							emptyBarrels.Add(barrel);
						}
					}

					// The number of extra monsters is the smallest of the empty barrels found, the
					// dungeon complexity and a random roll bounded by SuddenMonsters. For example,
					// 4 empty barrels, complexity 2 and a roll of 3 give 2. Each pick is removed
					// from the list, so no barrel is converted twice.
					for(int i = 0, count = Mathf.Min(emptyBarrels.Count, Mathf.Min(Game.Dangeon.Model.Complexity, Utils.Random.Next(1, Game.Settings.Room.SuddenMonsters + 1))) ; i < count ; ++i)
					{
						int index = Utils.Random.Next(0, emptyBarrels.Count);
						emptyBarrels[index].Controller.MakeEnemy();
						emptyBarrels.RemoveAt(index);
					}
					break;
			}

			if(gold)
			{
				if(Utils.Random.Next(100) < Game.Settings.Room.GoldDropProbability)
				{
					int money = GetGold(Game.Dangeon.Model.Complexity);
					Game.GUI.Dangeon.AddGold(View.transform.position - Game.MainCamera.transform.position, 0, money, false);
					Game.Dangeon.Player.ShowFlowMessage(string.Format(Strings.FlowMessages.Coins, money));
				}

				if(Game.Dangeon.Controller.IsTurnsActive && Utils.Random.Next(100) < Game.Settings.Room.TimeDropProbability)
				{
					// Both bounds scale with complexity + 1, so complexity 0 still adds one
					// multiplier step.
					int time = Utils.Random.Next(Game.Settings.Room.MinTimeDrop + Game.Settings.Room.MinTimeMultipier * (Game.Dangeon.Model.Complexity + 1),
					                             Game.Settings.Room.MaxTimeDrop + Game.Settings.Room.MaxTimeMultipier * (Game.Dangeon.Model.Complexity + 1) + 1);
					Game.GUI.Dangeon.AddTime(View.transform.position - Game.MainCamera.transform.position, 0, time, false);
					Game.Dangeon.Player.ShowFlowMessage(string.Format(Strings.FlowMessages.Turns, time));
				}
			}
		}
	}

	/// <summary>
	/// The gold range grows with complexity, with the upper bound passed as Max + 1. For example,
	/// with Min 2 + 1 * c and Max 5 + 2 * c, complexity 3 draws from 5 up to 12.
	/// </summary>
	public static int GetGold(int complexity)
	{
		return Utils.Random.Next(Game.Settings.Room.MinGoldDrop + Game.Settings.Room.MinGoldMultipier * complexity, Game.Settings.Room.MaxGoldDrop + Game.Settings.Room.MaxGoldMultipier * complexity + 1);
	}

	/// <summary>
	/// The barrel is marked gone before the cell check, so even when a living unit already stands
	/// there and nothing spawns, the barrel stays gone. A stored unit is restored with its saved
	/// health; otherwise a default enemy is added.
	/// </summary>
	private void MakeEnemy()
	{
		Model.IsExists = false;
			
		foreach(DangeonObjectModel c in Game.Dangeon.CurrentRoom.Model[Model.Position.x, Model.Position.y])
		{
			if(c is UnitModel)
			{
				UnitModel model = c as UnitModel;
				if(!model.IsDead)
				{
					return;
				}
			}
		}
			
		Unit enemy;
		if(Model.Unit != null)
		{
			enemy = Game.Dangeon.CurrentRoom.Controller.AddEnemy(Model.Position, Model.Unit, Model.UnitHealth);
		}
		else
		{
			enemy = Game.Dangeon.CurrentRoom.Controller.AddEnemy(Model.Position);
		}

		// Difficulty 1 takes 80% of the health rounded down but at least 1, so 7 becomes 5.
		// Difficulty 3 takes 120% rounded up, so 7 becomes 9. The maximum is then reset to match.
		if(Game.Model.Complexity == 1)
		{
			enemy.Model.Health = Mathf.Max(1, Mathf.FloorToInt(enemy.Model.Health * 0.8f));
		}
		else if(Game.Model.Complexity == 3)
		{
			enemy.Model.Health = Mathf.CeilToInt(enemy.Model.Health * 1.2f);
		}

		enemy.Model.HealthMaximum = enemy.Model.Health;
	}
}
