/*
 * Drives one room during play, once per frame, from Update. OnClick and MovePlayerKeyboard only
 * store a clicked cell or an arrow direction, and Update reads them, sets the cursor and
 * highlights, hands the chosen cell to the player's Action, and then clears both. Update also sets
 * how lit the doors are and the music tension. It accepts input only while CanMovePlayer holds,
 * and playMode records the first such frame. CalcTurn and DoTurn step the room's enemies and the
 * amulet effects for a turn. MovePlayer turns a direction into a path for the player's controller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;


public class RoomController : BaseController
{
	private bool playMode = false;
	/// <summary>
	/// Smoothed music tension sent to the "SwitchMusic" parameter. Update changes its target
	/// between 0.2 and 0.9.
	/// </summary>
	private FloatValue tensityValue = new FloatValue(0, 3, Utils.Serp2);

	/// <summary>
	/// Both hold input for one frame: set by the input handlers, consumed and reset to null at the
	/// end of Update.
	/// </summary>
	private Point? swipeDir = null;
	private Point? clickPos = null; 

	public RoomController(Room view)
	{
		View = view;
	}
	public Room View { get; private set; }
	public RoomModel Model { get { return View.Model; } }

	/// <summary>
	/// Splits the angle of (from - to) against straight up into four quarter-turn sectors centred
	/// on multiples of π/2. For example, an angle of π/2 falls in the second sector and gives (1,
	/// 0).
	/// </summary>
	Point GetMoveDir(Vector2 from, Vector2 to)
	{
		var angle = Utils.GetAngle((from - to).normalized, new Vector2(0, 1));
		Point r;
		if (angle <= Mathf.PI * 0.25f || angle >= Mathf.PI * 1.75f)
		{
			r = new Point(0, -1);
		}
		else if (angle <= Mathf.PI * 0.5 + Mathf.PI * 0.25f)
		{
			r = new Point(1, 0);
		}
		else if (angle <= Mathf.PI * 1.0f + Mathf.PI * 0.25f)
		{
			r = new Point(0, 1);
		}
		else
		{
			r = new Point(-1, 0);
		}
		return r;
	}

	/// <summary>
	/// A press and release over different cells records nothing, so a drag across cells does not
	/// count as a click.
	/// </summary>
	public void OnClick(PointerEventData e)
	{
		var cellDown = ScreenToCell(e.pressPosition);
		var cellUp = ScreenToCell(e.position);


		if (cellDown == cellUp)
			clickPos = cellDown;
	}


	public void OnEndDrag(PointerEventData e)
	{
	}

	/// <summary>
	/// The step is allowed when the target is free of collisions, when it holds a live enemy to
	/// attack, or when it holds a closed door to push against.
	/// </summary>
	private bool CanMovePlayer(Point dir)
	{
		if (Model != null)
		{
			if (Game.Dangeon.Model.Player.IsDead)
				return false;

			Point st = Game.Dangeon.Model.Player.Position + dir;

			if (!Model.CheckCollision(Game.Dangeon.Model.Player, st, false))
			{
				return true;
			}
			// атакаем

			for (int i = 0; i < View.Enemies.Count; i++)
			{
				Unit enemy = View.Enemies[i];
				if (enemy.Model.Position == st && !enemy.Model.IsDead)
				{
					return true;
				}
			}

			// торкались двери
			foreach (var door in Model[st])
			{
				if ((door is DoorModel) && (door as DoorModel).Type == DoorType.None)
				{
					return true;
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Returns the first DoorModel among the objects on the cell, whatever its state, or null.
	/// </summary>
	public DoorModel GetDoor(Point pos)
	{
		foreach (var door in Model[pos])
		{
			if ((door is DoorModel))
			{
				return (door as DoorModel);
			}
		}
		return null;
	}

	/// <summary>
	/// A closed door on the target cell makes the player path to the door's access point first and
	/// then step onto the door.
	/// </summary>
	public void MovePlayer(Point dir, bool fast, bool teleport)
	{
		if (!Game.Dangeon.Model.Player.IsDead)
		{
			Point st = Game.Dangeon.Model.Player.Position + dir;
			dir = st - Game.Dangeon.Model.Player.Position;

			List<Point> steps = null;
			if (!teleport)
			{
				DoorModel closeDoor = GetDoor(st);
				if (closeDoor != null && closeDoor.Type == DoorType.None)
				{
					steps = Game.Dangeon.Player.Controller.GetPath(DoorModel.GetAccessPoint(closeDoor, Model.Width, Model.Height));
					steps.Add(st);
				}
				else
				{
					steps = Game.Dangeon.Player.Controller.GetPath(st);
				}
			}
			else
			{
				// A teleport is a direct two-point jump with fast off. When the target is the
				// current cell, steps stays null.
				fast = false;
				if (Game.Dangeon.Model.Player.Position != st)
				{
					steps = new List<Point>()
					{
						Game.Dangeon.Model.Player.Position,
						st
					};
				}
			}

			Game.Dangeon.Player.Controller.CalcGoLogic(steps, fast, teleport);
		}
	}

	public void MovePlayerKeyboard(Point dir)
	{
		this.swipeDir = dir;
	}

	/// <summary>
	/// Runs in rounds: in round n, every enemy with more than n StepsPerTurn is marked pending.
	/// Enemies that clear their own IsNeedCalculate count as done, and the pass over the pending
	/// ones repeats, so an enemy blocked by another can move after it. Enemies with 1 and 2 steps
	/// give rounds 0 and 1, and round 2 finds no one and ends the loop.
	/// </summary>
	public void CalcTurn(int turnIndex) 
	{
		int step = 0;
		for (;;)
		{
			int needStepCount = 0;
			foreach (var enemy in View.Enemies)
			{
				if (step < enemy.Model.StepsPerTurn)
				{
					enemy.Controller.IsNeedCalculate = true;
					needStepCount++;
				}
				else
				{
					enemy.Controller.IsNeedCalculate = false;
				}
			}
			if (needStepCount == 0)
			{
				break;
			}

			int calcStepCount = 0;
			while (calcStepCount < needStepCount)
			{
				bool noNeedCalc = true;
				foreach (var enemy in View.Enemies)
				{
					if (enemy.Controller.IsNeedCalculate)
					{
						// The second argument is true only in the first round of the turn.
						enemy.Controller.CalcEnemyLogic (turnIndex, step == 0, false);
						if (!enemy.Controller.IsNeedCalculate)
						{
						    calcStepCount++;
							noNeedCalc = false;
						}
					}
				}

				// A full pass in which nobody finished means the remaining enemies cannot settle
				// by themselves.
				if (noNeedCalc)
				{
					break;
				}
			}
			// The stuck enemies get one last call with the last argument true and are then marked
			// done, so the next round can start.
			if (calcStepCount < needStepCount)
			{
				// были враги ожидающие своей очереди на хождение
				// их нужно пнуть
				foreach (var enemy in View.Enemies)
				{
					if (enemy.Controller.IsNeedCalculate)
					{
						enemy.Controller.CalcEnemyLogic (turnIndex, step == 0, true);
						enemy.Controller.IsNeedCalculate = false;
					}
				}
			}


			step++;
		}
	}


	/// <param name="addTurn">Добавить ход</param>
	public void DoTurn(bool addTurn)
	{
		// addTurn false still runs enemy logic and amulets, but leaves both turn counters alone.
		Game.TutorialSystem.ClearTutorials();


		if (addTurn)
		{
			// TurnsAdd rises only when the dungeon's turn limit is off or god mode is on, while
			// TurnsPassed rises on every counted turn.
			if (!Game.Dangeon.Controller.IsTurnsActive || Game.IsGodMode)
			Game.Dangeon.Model.TurnsAdd++;
		
			Game.Dangeon.Model.TurnsPassed++;
		}

		if (Game.Model.CurrentHero.TurnsLeft > 0)
		{
			for (int i = 0; i < View.Enemies.Count; i++)
			{
				Unit enemy = View.Enemies[i];
				for (int ii = 0; ii < enemy.Model.StepsPerTurn; ii++)
				{
					// The step counter goes in by ref, so DoLogic can move it and change how many
					// steps the enemy takes.
					enemy.Controller.DoLogic(ref ii);
				}
			}

			foreach (var item in Game.Model.CurrentHero.HeroItems)
			{
				item.TurnsOnHero++;

				// An amulet fires every item.Turns turns on the hero: with Turns = 3 it fires on
				// turns 3, 6, 9 and so on. The && makes the modulo run only for amulets.
				if (item.ItemSettings == Game.Settings.Items.Amulet && item.TurnsOnHero % item.Turns == 0)
				{
					if (item.SkillSettings == Game.Settings.SkillsAmulet.Speed)
					{
						Game.GUI.Dangeon.AddTime(Game.Dangeon.Player.transform.position - Game.MainCamera.transform.position, 0, 1, false);
						
						Game.Dangeon.Player.ShowFlowMessage(string.Format(Strings.FlowMessages.Amulet, item.SkillSettings.Name.ToString()));
					}
					else if (item.SkillSettings == Game.Settings.SkillsAmulet.Health)
					{
						// The health amulet does nothing, and shows no message, when the hero's
						// health is full.
						if (Game.Model.CurrentHero.Health < Game.Model.CurrentHero.HealthMaximum)
						{
							Game.Model.CurrentHero.Health++;
							Game.Dangeon.Player.ShowFlowMessage(string.Format(Strings.FlowMessages.Amulet, item.SkillSettings.Name.ToString()));
							Game.Dangeon.Player.ShowHeartFlowMessage("+1");

							Game.Dangeon.Player.PlayEffect(Game.Dangeon.Effects.Health, true, false);
						}
					}
				}
			}
		}

		// A new GUID every turn, whether or not the enemies acted.
		Game.Dangeon.Controller.LayoutID = System.Guid.NewGuid();

	}

	/// <summary>
	/// Coroutine that yields one frame at a time until no enemy in the current room is playing.
	/// </summary>
	public IEnumerator WaitEnemies()
	{
		for (;;)
		{
			bool isBusy = false;
			foreach (var enemy in Game.Dangeon.CurrentRoom.Enemies)
			{
				if (enemy.Controller.IsPlaying)
				{
					isBusy = true;
					break;
				}
			}
			if (isBusy)
			{
				yield return null;
			}
			else
			{
				break;
			}
		}
	}


	bool IsEnemiesBusy()
	{
		foreach (var enemy in View.Enemies)
		{
			if (enemy.Controller != null)
			{
				if (enemy.Controller.IsPlaying)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True only when a room is loaded, the player's controller exists and is idle, the player is
	/// alive, and no enemy is busy.
	/// </summary>
	public bool CanMovePlayer()
	{
		return
			(Game.Dangeon.CurrentRoom != null) &&
			(Game.Dangeon.Player.Controller != null) &&
			(!Game.Dangeon.Player.Controller.IsPlaying) &&
			(!Game.Dangeon.Player.Model.IsDead) &&
			(!IsEnemiesBusy()) ;
	}
	public bool IsNoEnemies()
	{
		foreach (var enemy in Model.Enemies)
		{
			// An immortal enemy counts as present even when dead, and an NPC never counts.
			if (!enemy.IsDead || enemy.IsImmortal)
			{
				if (!enemy.IsNpc)
				{
					return false;
				}
			}
		}
		return true;
	}

	public void ResetPlayMode()
	{
		this.playMode = false;
	}

	private void BeforePlayMode()
	{
		Game.Dangeon.Player.Controller.BeforePlayMode();
		Game.Dangeon.Controller.DoHistory();
	}

	private void AfterPlayMode()
	{
	}

    /// <summary>
    /// Returns true only when a digit key made a tool slot act, which tells Update to skip
    /// movement. An arrow key only stores swipeDir and returns false, and any open dialog blocks
    /// all keys.
    /// </summary>
    private bool ListenKeyboard(bool isFreeMode)
    {
        if (Dialog.OpenDialogs.Count > 0)
            return false;

        // With no enemies, a held arrow repeats every frame. In combat, each press gives one step.
        if (isFreeMode)
        {
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                MovePlayerKeyboard(new Point(-1, 0));
                return false;
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                MovePlayerKeyboard(new Point(1, 0));
                return false;
            }
            if (Input.GetKey(KeyCode.UpArrow))
            {
                MovePlayerKeyboard(new Point(0, 1));
                return false;
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                MovePlayerKeyboard(new Point(0, -1));
                return false;
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                MovePlayerKeyboard(new Point(-1, 0));
                return false;
            }

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                MovePlayerKeyboard(new Point(1, 0));
                return false;
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                MovePlayerKeyboard(new Point(0, 1));
                return false;
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                MovePlayerKeyboard(new Point(0, -1));
                return false;
            }
        }


        // Keys 1 to 8, on the top row or the keypad, map to tool slots 0 to 7.
        if (Input.GetKeyDown("1") || Input.GetKeyDown(KeyCode.Keypad1))
		{
			if (ActivateTool(0))
				return true;
		}
		if (Input.GetKeyDown("2") || Input.GetKeyDown(KeyCode.Keypad2))
		{
			if (ActivateTool(1))
				return true;
		}
		if (Input.GetKeyDown("3") || Input.GetKeyDown(KeyCode.Keypad3))
		{
			if (ActivateTool(2))
				return true;
		}
		if (Input.GetKeyDown("4") || Input.GetKeyDown(KeyCode.Keypad4))
		{
			if (ActivateTool(3))
				return true;
		}
		if (Input.GetKeyDown("5") || Input.GetKeyDown(KeyCode.Keypad5))
		{
			if (ActivateTool(4))
				return true;
		}
		if (Input.GetKeyDown("6") || Input.GetKeyDown(KeyCode.Keypad6))
		{
			if (ActivateTool(5))
				return true;
		}
		if (Input.GetKeyDown("7") || Input.GetKeyDown(KeyCode.Keypad7))
		{
			if (ActivateTool(6))
				return true;
		}
		if (Input.GetKeyDown("8") || Input.GetKeyDown(KeyCode.Keypad8))
		{
			if (ActivateTool(7))
				return true;
		}
      

        return false;
    }

	/// <summary>
	/// Subtracts the camera's local position before converting, so the cell does not depend on
	/// where the camera sits. CellToScreen adds it back.
	/// </summary>
	public static Point ScreenToCell(Vector2 screen)
	{
		return Room.GetLogicalPosition(Game.MainCamera.ScreenToWorldPoint(screen) - Game.MainCamera.transform.localPosition);
	}

	public static Vector2 CellToScreen(Point cell)
	{
		Vector2 pos = Room.GetBlockPosition(cell);
		return Game.MainCamera.WorldToScreenPoint(new Vector3(pos.x, pos.y, 0) + Game.MainCamera.transform.localPosition);
	}



	public override void Update()
	{
		base.Update();

		if (Game.Dangeon.CurrentRoom == null)
			return;


		// Each room may have its own controller, and only the current room's controller handles
		// input.
		if (Game.Dangeon.CurrentRoom.Controller != this)
		{
			return;
		}

		// Doors are highlighted only once no hostile enemy remains.
		bool isNoEnemies = IsNoEnemies();
		foreach (var door in View.Doors)
		{
			door.IsHilight = isNoEnemies;
		}

		// Tension level: 0 with no enemies, 1 in combat, +1 for more than 2 hostiles within
		// Manhattan distance 2, and +1 at 1 health or less. For example, 3 nearby enemies at 1
		// health gives 3, which is clamped to 2 (music value 0.9).
		int tensity = 0;
		if (isNoEnemies)
		{
			tensity = 0;
		}
		else
		{
			tensity = 1;
			int nearEnemyCount = 0;
			foreach (var enemy in Model.Enemies)
			{
				if (!enemy.IsDead || enemy.IsImmortal)
				{
					if (!enemy.IsNpc)
					{
						if ((Mathf.Abs(enemy.Position.x - Game.Dangeon.Player.Model.Position.x) +
							Mathf.Abs(enemy.Position.y - Game.Dangeon.Player.Model.Position.y)) <= 2)
						{
							nearEnemyCount++;
						}
					}
				}
			}
			if (nearEnemyCount > 2)
			{
				tensity++;
			}
		}
		if (Game.Dangeon.Player.Model.Health <= 1)
		{
			tensity++;
		}


		if (tensity > 2)
			tensity = 2;

		var newValue = 0f;
		switch (tensity)
		{
		case 0:
			newValue = 0.2f;
			break;
		case 1:
			newValue = 0.75f;
			break;
		case 2:
			newValue = 0.9f;
			break;
		}

		// Rises and falls set different FloatValue fields, with Length 1 for a rise and 3 for a
		// fall.
		if (newValue >= tensityValue.Value)
		{
			tensityValue.BeginValue = newValue;
			tensityValue.Length = 1f;
		}
		else
		{
			tensityValue.EndValue = newValue;
			tensityValue.Length = 3f;
		}

		
		Game.Dangeon.Music.SetParameter("SwitchMusic", tensityValue.Value);


		// ход закончен - можно принимать новые нажатия
		if (CanMovePlayer())
		{
			// On the first frame the player may act, BeforePlayMode runs and input waits until the
			// next frame.
			bool processOtherLocket = true;
			if (!playMode)
			{
				BeforePlayMode();
				playMode = true;
				processOtherLocket = false;
			}
			if (processOtherLocket && !Game.GUI.QuestDialog.IsWaitForOpen && !Game.GUI.Loading.gameObject.activeSelf)
			{
				// если сейчас не в режиме показа лимита ходов
				// если не в тюториале и лимит ходов не 0
				if (!Game.GUI.Dangeon.ProgressDialog.IsOpen && Game.Model.CurrentHero.TurnsLeft > 0)
				{
					// подсветить весь экран, для тюториала
					for (int x = 0; x < Model.Width; x++)
					{
						for (int y = 0; y < Model.Height; y++)
						{
							Game.Dangeon.Player.Controller.Hilight(new Point(x, y));
						}
					}
				}

				// A successful tool hotkey takes over the frame, and no move is made.
				bool keyboardStoped = ListenKeyboard(isNoEnemies);
				if (!keyboardStoped)
				{
					Point pos;

					// With no click, the cell under the mouse is still used for the hover cursor
					// and highlights.
					if (clickPos.HasValue)
					{
						pos = clickPos.Value;
					}
					else
					{
						pos = ScreenToCell(Input.mousePosition);
					}


					if (swipeDir.HasValue)
					{
						if (Game.Dangeon.Player.Controller.ScrollItem != null)
						{
							if (
								(Game.Dangeon.Player.Controller.ScrollItem.ItemSettings == Game.Settings.Scrolls.FireArrow) ||
								(Game.Dangeon.Player.Controller.ScrollItem.ItemSettings == Game.Settings.Scrolls.IceArrow) ||
								(Game.Dangeon.Player.Controller.ScrollItem.ItemSettings == Game.Settings.Scrolls.FireStorm) ||
								(Game.Dangeon.Player.Controller.ScrollItem.ItemSettings == Game.Settings.Scrolls.IceStorm))
							{
								bool isFind = false;
								// Arrow and storm scrolls aim along the pressed direction and take
								// the first attack-highlighted cell within 19 steps. If there is
								// none, they fall back to the first attack-highlighted cell in a
								// column-by-column scan of the room.
								for (int i = 1; i < 20; i++)
								{
									Point step = Game.Dangeon.Player.Model.Position + swipeDir.Value * i;
									if (View.GetHilight(step, Game.Dangeon.HilightTemplate.AttackPosition))
									{
										pos = step;
										isFind = true;
										break;
									}
								}
								if (!isFind)
								{
									for (int x = 0; x < Model.Width; x++)
									{
										for (int y = 0; y < Model.Height; y++)
										{
											Point step = new Point(x, y);
											if (View.GetHilight(step, Game.Dangeon.HilightTemplate.AttackPosition))
											{
												pos = step;
												isFind = true;
												break;
											}
										}
										if (isFind)
											break;
									}
								}
							}
							else
							{
								// Other scrolls ignore arrow keys: with swipeDir cleared, this
								// frame only updates the hover cursor.
								swipeDir = null;
							}

						}
						else
						{
							// Without a scroll, an arrow key targets the neighbouring cell.
							pos = Game.Dangeon.Player.Model.Position + swipeDir.Value;
						}
					}


					bool canMove = View.GetHilight(pos, Game.Dangeon.HilightTemplate.PlayerPosition);
					bool isBlock = View.GetHilight(pos, Game.Dangeon.HilightTemplate.HitPosition);
					bool isAttacked = View.GetHilight(pos, Game.Dangeon.HilightTemplate.AttackPosition);
					if (canMove || isBlock || isAttacked)
					{
						bool tutCheck = true;
						bool isTut = false;
						// While a tutorial is active, only its target field cell is accepted, and
						// tutorials that point at anything other than a field cell block every
						// cell.
						if (Game.TutorialSystem.CurrentTutorial != null)
						{
							if (Game.TutorialSystem.CurrentTutorial.ArrowObject == TutorialSettings.TutorialObject.FieldCell)
								tutCheck = Game.TutorialSystem.CurrentTutorial.Cell == pos;
							else
								tutCheck = false;

							isTut = true;
						}


						if (tutCheck)
						{
							if (Dialog.OpenDialogs.Count == 0)
							{
								// Cursor priority: an active scroll first, then a blocked cell,
								// then an attack (arrow if CanFire allows it, otherwise sword),
								// then a move. An item cell shows drag while the left button is
								// held and a hand otherwise. The player's own empty cell leaves
								// the cursor as it was.
								if (Game.Dangeon.Player.Controller.ScrollItem != null)
								{
									Game.Cursors.Magic.Apply();
								}
								else
								{
									if (isBlock)
									{
										Game.Cursors.GoNo.Apply();
									}
									else if (isAttacked)
									{
										if (Game.Dangeon.Player.Controller.CanFire(pos))
											Game.Cursors.Arrow.Apply();
										else
											Game.Cursors.Sword.Apply();
									}
									else if (canMove) // если можно ходить
									{
										bool isItem = false;
										foreach (var obj in Model[pos])
										{
											if (obj.IsItem)
											{
												isItem = true;
											}
										}
										if (isItem)
										{
											if (Input.GetKey(KeyCode.Mouse0))
											{
												Game.Cursors.Drag.Apply();
											}
											else
											{
												Game.Cursors.Hand.Apply();
											}
										}
										else if (pos != Game.Dangeon.Model.Player.Position)
										{
											Game.Cursors.Go.Apply();
										}
									}
								}
							}

							View.SetHilight(pos, Game.Dangeon.HilightTemplate.GoPosition);
							if (Dialog.OpenDialogs.Count == 0)
							{
								// A hover never acts. Only a click or an arrow key this frame
								// sends the cell to the player's Action.
								if (clickPos.HasValue || swipeDir.HasValue)
								{
									if (Game.Dangeon.Player.Model.Position == pos)
									{
										Game.GUI.LeftTop.ActiveHero.OnHeroClick();
									}
									Game.Dangeon.Player.Controller.Action(pos, isNoEnemies);

									if (isTut)
										Game.TutorialSystem.ComplateTutorial();
								}
							}
						}
					}
					else if (clickPos.HasValue && Game.Dangeon.Player.Controller.ScrollItem != null)
					{
						// A click on a cell without a highlight while a scroll is selected shows
						// how to use the scroll and blinks every cell, but only for scroll actions
						// flagged IsShowScrollWindow.
						var scroll = Game.Dangeon.Player.Controller.ScrollItem.ItemSettings as ScrollSettings;
						if (scroll != null)
						{
							var scrollAction = Game.Dangeon.Player.Controller.ScrollItem.ItemSettings.GetComponent<ScrollAction>();
							if (scrollAction != null)
							{
								if (scrollAction.IsShowScrollWindow)
								{
									Game.GUI.Message.ShowMessage(scrollAction.GetUseDescription(scroll), 75f);

									for (int x = 0; x < Model.Width; x++)
									{
										for (int y = 0; y < Model.Height; y++)
										{
											View.BlinkHilight(new Point(x, y));
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else
		{
			// ход не закончен - запретить принимать новые нажатия
			if (playMode)
			{
				AfterPlayMode();
				playMode = false;
			}
		}

		// Input is consumed once per frame, whether or not it was used.
		clickPos = null;
		swipeDir = null;
	}



	/// <summary>
	/// An index beyond the panel, or an empty slot, returns false. Otherwise it returns the slot's
	/// own OnClick result.
	/// </summary>
	public bool ActivateTool(int index)
	{
		if (index < Game.GUI.ToolsPanel.Length)
		{
			var slot = Game.GUI.ToolsPanel[index];
			if (slot.ItemModel != null)
			{
				return slot.OnClick();
			}
		}

		return false;
	}




	public void AddEnemy(UnitSettings unit)
	{
		UnitModel model = Model.AddEnemy(unit);
		// A null model means the room model added no enemy, so no view is created.
		if (model != null)
		{
			Unit view = View.AddEnemy(model);
			view.ShowFromAlpha();
			view.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// These overloads use the model result directly, with no null check.
	/// </summary>
	public Unit AddEnemy(Point pos)
	{
		Unit result = View.AddEnemy(Model.AddEnemy(pos));
		result.ShowFromAlpha();
		result.gameObject.SetActive(true);
		return result;
	}

	public Unit AddEnemy(Point pos, UnitSettings unit, int health)
	{
		Unit result = View.AddEnemy(Model.AddEnemy(pos, unit, health, false));
		result.ShowFromAlpha();
		result.gameObject.SetActive(true);
		return result;
	}


	public bool IsPlayMode
	{
		get
		{
			return playMode;
		}
	}
}
