/*
 * Drives one dungeon run on top of the Dangeon view and its model. Init picks a layout and
 * generates rooms. GoNextLevel runs the loading screen, settles turn counters in EndLevel and
 * re-inits. DoGoRoom pans the camera and moves the player through a door. Update watches for death
 * or running out of turns and starts the matching fade-and-dialog coroutine once, guarded by
 * InGame. Undo and Redo load numbered saves keyed by TurnsPassed.
 */
using UnityEngine;

public class DangeonController : BaseController
{
	public bool IsLevelPlaying;
	private DangeonSettings currentEditor;
	private int hiddenTurnsAdd;
	public System.Guid LayoutID = System.Guid.NewGuid();
	/// <summary>
	/// Update checks for death or turns-out only while this is true; starting either dialog sets it
	/// false so each dialog starts once.
	/// </summary>
	private bool inGame = true;

	#region Base

	/// <summary>
	/// Model is read through the view, so the view must carry its model before the controller is
	/// used.
	/// </summary>
	public DangeonController(Dangeon view)
	{
		View = view;
	}

	#endregion

	#region Static

	/// <summary>
	/// Splits a flat level index into a group number and a position in it, with groups of Devider +
	/// 1 levels. With Devider 4, level 3 gives 1-3, level 5 gives 2 and 0, raised to 2-1, and level
	/// 9 gives 2-5; only the first group can yield position 0.
	/// </summary>
	public static void GetLevelNumbers(int level, out int l1, out int l2)
	{
		l1 = level / (Game.Settings.Room.Devider + 1) + 1;
		l2 = level % (Game.Settings.Room.Devider + 1);
		if (l1 > 1)
			l2++;
	}

	public static string GetLevelString(int level)
	{
		int l1, l2;
		DangeonController.GetLevelNumbers(level, out l1, out l2);
		return l1.ToString() + "-" + l2.ToString();
	}

	#endregion

	public Dangeon View { get; private set; }

	public DangeonModel Model
	{
		get
		{ return View.Model; }
	}

	#region Utils

	/// <summary>
	/// With generate set, it snapshots the turn counters into BeginTurnsAdd and BeginTurnsPassed,
	/// resets per-level hero and achievement state and reports analytics. Rooms are regenerated
	/// only when generate is set or no current room exists, so re-initializing a loaded level keeps
	/// its rooms.
	/// </summary>
	public void Init(DangeonType type, bool isEmpty, bool generate)
	{
		InGame = true;
		bool isLast = false;

		Model.Type = type;
		IsLevelPlaying = false;
		if (generate)
		{
			Model.BeginTurnsAdd = Model.TurnsAdd;
			Model.BeginTurnsPassed = Model.TurnsPassed;
			Game.Model.CurrentHero.ResetOnDangeonLevelEnter();
			Game.Model.Achievements.NoKill.BeginLevel();
			Game.Model.Achievements.NoDie.BeginLevel();
			Game.Model.Achievements.NoDamage.BeginRoom();
			Game.Analytics.ProgressionEvent(GameAnalytics.ProgressionEventType.Start);
			Game.Analytics.SetValue(Game.Model.CurrentBuilding.Settings.name + " Level " + Game.Model.CurrentHero.HeroSettings.name, Game.Dangeon.Model.Level);
		}
		if (generate || Model.CurrentRoom == null)
		{
			DangeonSettings layout = null;
			if (layout == null)
			{
				// Checkpoint level is the building's level rounded down to a multiple of Devider +
				// 1, but at least 1; with a group size of 5, building level 7 gives 5 and level 3
				// gives 1.
				int l = Mathf.RoundToInt(Game.Settings.Room.Devider + 1);
				int level = Mathf.Max(1, Game.Model.CurrentBuilding.Dangeon.Level - Game.Model.CurrentBuilding.Dangeon.Level % l);
				// The first active quest whose current stage has a layout for this dungeon type,
				// and whose LevelsFromCheckpoint offset from the checkpoint equals the model's
				// level, supplies the layout.
				foreach (var quest in Game.QuestSystem.ActiveQuests)
				{
					var stage = quest.Value.Model.CurrentStage;
					if (stage != null && stage.Dangeon != null && stage.DangeonType == Model.Type && Model.Level == level + stage.LevelsFromCheckpoint)
					{
						if (layout == null || quest.Value.Model.Settings.IsMain)
						{
							layout = stage.Dangeon;
							break;
						}
					}
				}
				// Otherwise the building's layout list is indexed by its level; past the end,
				// Generate receives null.
				if (layout == null)
				{
					if (Game.Model.CurrentBuilding.Dangeon.Level < Game.Model.CurrentBuilding.Settings.Dangeons.Length)
						layout = Game.Model.CurrentBuilding.Settings.Dangeons[Game.Model.CurrentBuilding.Dangeon.Level];
				}
			}
			Model.Generate(isEmpty, layout, currentEditor != null);
		}

		Game.LightSystemEnabled = !isLast;
		if (Game.LightSystemEnabled)
			Game.UpdateLightSystem();

		View.Refresh();
		if (isLast)
			Utils.PopRandom();
	}

	/// <summary>
	/// Turn settlement first removes TurnsAdd from TurnsPassed and moves any shortfall back into
	/// TurnsAdd. It then removes hiddenTurnsAdd from TurnsAdd and moves any shortfall into
	/// TurnsPassed. Example: passed 10, add 3, hidden 2 ends as passed 5, add 0. Passed 2, add 5,
	/// hidden 1 ends as passed 0, add 2.
	/// </summary>
	public void EndLevel()
	{
		Game.Analytics.ProgressionEvent(GameAnalytics.ProgressionEventType.Success);
		Steam.SetLeaderBoardValue(Game.Model.CurrentHero.HeroSettings.LeaderBoardName, Game.Model.CurrentHero.Score);
		Game.Dangeon.Model.TurnsPassed -= Game.Dangeon.Model.TurnsAdd;
		Game.Dangeon.Model.TurnsAdd = 0;

		if (Game.Dangeon.Model.TurnsPassed < 0)
		{
			Game.Dangeon.Model.TurnsAdd = -Game.Dangeon.Model.TurnsPassed;
			Game.Dangeon.Model.TurnsPassed = 0;
		}

		Game.Dangeon.Model.TurnsAdd -= hiddenTurnsAdd;
		if (Game.Dangeon.Model.TurnsAdd < 0)
		{
			Game.Dangeon.Model.TurnsPassed += Game.Dangeon.Model.TurnsAdd;
			Game.Dangeon.Model.TurnsAdd = 0;
		}

		Model.Level++;

		int l = Mathf.RoundToInt(Game.Settings.Room.Devider + 1);
		// FailedCount resets only when the new level reaches the next checkpoint, a multiple of
		// Devider + 1.
		if (Model.Level % l == 0)
			Model.FailedCount = 0;

		ClearHistory();
	}

	/// <summary>
	/// Only reports analytics; time separates running out of turns from the hero dying.
	/// </summary>
	public void FailLevel(bool time)
	{
		Game.Analytics.ProgressionEvent(GameAnalytics.ProgressionEventType.Failed);
		if (time)
			Game.Analytics.Event("Level Failed By Turns");
		else
			Game.Analytics.Event("Hero Died");
	}

	/// <summary>
	/// Returns the model to the checkpoint of the building's level, using the same rounding as
	/// Init.
	/// </summary>
	public void RollBackLevel()
	{
		Model.Level = Mathf.Max(1, Game.Model.CurrentBuilding.Dangeon.Level - Game.Model.CurrentBuilding.Dangeon.Level % Mathf.RoundToInt(Game.Settings.Room.Devider + 1));
		Model.FailedCount = 0;
		ClearHistory();
	}

	/// <summary>
	/// With the loading screen it shows the next level's label and waits while it fades in, fades
	/// all ambient and music and waits for the player's key, then fades the screen out and
	/// restarts this level's sounds. Otherwise
	/// sounds stop at once. EndLevel must run before Init so the turn snapshot and layout lookup
	/// see the settled counters and the new Level.
	/// </summary>
	private System.Collections.IEnumerator GoNextLevel(bool showLoadScreen)
	{
		if (showLoadScreen)
		{
			Game.GUI.Loading.gameObject.SetActive(true);
			switch (Model.Type)
			{
				case DangeonType.Dangeon:
					Game.GUI.Loading.Text = string.Format(Strings.Dialogs_Loading.EnterDangeon, GetLevelString(Model.Level + 1));
					break;
				case DangeonType.Forest:
					Game.GUI.Loading.Text = string.Format(Strings.Dialogs_Loading.EnterForest, GetLevelString(Model.Level + 1));
					break;
			}
			Game.GUI.Loading.Complexity = Model.Complexity;
			while (Game.GUI.Loading.Mode == Loading.ModeEnum.None)
			{
				yield return null;
			}
			MusicController.FadeOut(Game.Settings.Sound.Ambient.Death);
			MusicController.FadeOut(Game.Settings.Sound.Ambient.Win);
			MusicController.FadeOut(View.Ambient);
			MusicController.FadeOut(View.Music);
			while (Game.GUI.Loading.Mode == Loading.ModeEnum.Show)
			{
				yield return null;
			}
			Game.GUI.Loading.Mode = Loading.ModeEnum.Hide;
			View.Ambient.Play();
			View.Music.Play();
		}
		else
		{
			Game.Settings.Sound.Ambient.Death.Stop(false);
			Game.Settings.Sound.Ambient.Win.Stop(false);
			View.Ambient.Stop(false);
			View.Music.Stop(false);
		}
		EndLevel();
		Init(Model.Type, false, true);
		// Healing happens only below maximum health: complexity 1 heals 2, complexity 2 heals 1,
		// any other heals nothing.
		if (Game.Model.CurrentHero.Health < Game.Model.CurrentHero.HealthMaximum)
		{
			if (Game.Model.Complexity == 1)
			{
				Game.Model.CurrentHero.Health += 2;
				View.Player.ShowHeartFlowMessage("+2");
			}
			else if (Game.Model.Complexity == 2)
			{
				Game.Model.CurrentHero.Health++;
				View.Player.ShowHeartFlowMessage("+1");
			}
		}

		Game.Save(false, "last");
	}

	public void GoNextLevel()
	{
		this.StartCoroutine(GoNextLevel(true));
	}

	/// <summary>
	/// Stops music, plays the death ambient and teleport effect, waits 1.5 s, fades the player out
	/// over 0.5 s, then opens the time dialog.
	/// </summary>
	private System.Collections.IEnumerator ShowTimeDialog()
	{
		Game.Dangeon.Music.Stop(true);
		Game.Settings.Sound.Ambient.Death.Play();
		View.Player.PlayEffect(View.Player.Particles.TeleportBegin, false, true);
		yield return Wait(1.5f);
		float animationLength = 0.5f;
		while (true)
		{
			View.Player.Opacity -= Time.deltaTime / animationLength;
			if (View.Player.Opacity <= 0)
			{
				View.Player.Opacity = 0;
				break;
			}
			else
				yield return null;
		}
		Game.GUI.Dangeon.ProgressDialog.OpenTime();
	}

	private System.Collections.IEnumerator ShowTimeOutBackAnimation()
	{
		View.Player.IsDeathAlphaIsPlaying = true;
		View.Player.PlayEffect(View.Player.Particles.TeleportBegin, false, true);
		float animationLength = 0.5f;
		while (true)
		{
			View.Player.Opacity += Time.deltaTime / animationLength;
			if (View.Player.Opacity >= 1)
			{
				View.Player.Opacity = 1;
				View.Player.IsDeathAlphaIsPlaying = false;
				InGame = true;
				View.CurrentRoom.Controller.DoTurn(false);
				break;
			}
			else
				yield return null;
		}
	}

	/// <summary>
	/// Fades the black overlay from 0 to 1 over 2.5 s; Update no longer fades it back because
	/// InGame is already false.
	/// </summary>
	private System.Collections.IEnumerator ShowDeathDialog()
	{
		Game.Dangeon.Music.Stop(true);
		Game.Settings.Sound.Ambient.Death.Play();
		float animationLength = 2.5f;
		float animationPos = 0;
		while (animationPos < 1)
		{
			animationPos += Time.deltaTime / animationLength;
			if (animationPos >= 1)
			{
				animationPos = 1;
			}

			Utils.SetAlpha(Game.GUI.Dangeon.Black, Utils.Serp2(0f, 1f, animationPos));
			yield return null;
		}
		Game.GUI.Dangeon.ProgressDialog.OpenDie();
	}

	/// <summary>
	/// A dead player whose death animation has finished takes priority over running out of turns.
	/// The turns-out dialog starts only off an exit and with no time paths shown. The black overlay
	/// loses one alpha unit per second while InGame.
	/// </summary>
	public override void Update()
	{
		base.Update();
		if (InGame)
		{
			if (View.Player && View.Player.Model.IsDead && !View.Player.IsDeathPlaying)
			{
				StartCoroutine(ShowDeathDialog());
				InGame = false;
			}
			else if (Game.Model.CurrentHero.TurnsLeft <= 0 && View.Player.Controller != null && !View.Player.Controller.IsExitPosition(View.Player.Model.Position) && !Game.GUI.Dangeon.HasTimePaths())
			{
				StartCoroutine(ShowTimeDialog());
				InGame = false;
			}
			Utils.SetAlpha(Game.GUI.Dangeon.Black, Mathf.Max(0, Utils.GetAlpha(Game.GUI.Dangeon.Black) - Time.deltaTime / (float)1f));
		}
	}

	/// <summary>
	/// Does nothing if no room lies behind the door. Otherwise the current room stays null for 0.5
	/// s while the camera pans and the old room's units fade. The room is restored and the game
	/// saved only after the pan.
	/// </summary>
	public System.Collections.IEnumerator DoGoRoom(DoorModel door)
	{
		Game.Model.Achievements.NoDamage.EndRoom();
		Game.Settings.Sound.GamePlay.NewRoom.Play();
		DoorModel nextDoor = door.CreateFlipped();
		Point roomPos = DoorModel.GetNextRoom(door, Game.Dangeon.CurrentRoom.Model.Position);
		Point playerPos = DoorModel.GetAccessPoint(nextDoor, Game.Dangeon.CurrentRoom.Model.Width, Game.Dangeon.CurrentRoom.Model.Height);

		Room oldRoom = View.CurrentRoom;
		Room newRoom = View[roomPos.x, roomPos.y];
		if (newRoom == null)
			yield break;

		Vector3 oldCameraPos = Game.MainCamera.transform.localPosition;
		Vector3 newCameraPos = newRoom.transform.localPosition;

		View.CurrentRoom = null;
		Model.CurrentRoom = null;
		Game.GUI.Dangeon.HidePaths();

		bool isHalf = false;
		float animationSpeed = 0.5f;
		float ticks = 0;
		while (ticks < 1)
		{
			Game.MainCamera.transform.localPosition = new Vector3(Utils.Serp2(oldCameraPos.x, newCameraPos.x, ticks), Utils.Serp2(oldCameraPos.y, newCameraPos.y, ticks), Utils.Serp2(oldCameraPos.z, newCameraPos.z, ticks));
			if (ticks < 0.5f)
			{
				oldRoom.SetUnitsOpacity(Utils.Serp2(1, 0, ticks * 2));
			}
			else
			{
				// Runs once at the midpoint. A living enemy on the entry point moves to the enemy
				// point nearest by squared distance, or stays if there is none. Both sides of the
				// door are marked used and open.
				if (!isHalf)
				{
					isHalf = true;
					oldRoom.SetUnitsOpacity(0);
					oldRoom.RemovePlayer();
					oldRoom.Model.RemovePlayer();
					foreach (Unit u in newRoom.Enemies)
					{
						if (!u.Model.IsDead && u.Model.Position == playerPos)
						{
							var list = newRoom.Model.GetEnemyPoints();
							if (list.Count > 0)
							{
								Point target = new Point(0, 0);
								int dist = int.MaxValue;
								foreach (Point p in list)
								{
									int newDist = (p.x - playerPos.x) * (p.x - playerPos.x) + (p.y - playerPos.y) * (p.y - playerPos.y);
									if (newDist < dist)
									{
										dist = newDist;
										target = p;
									}
								}
								newRoom.Model.MoveObject(u.Model, target);
								u.transform.localPosition = Room.GetBlockPosition(target, u.transform);
							}
						}
					}

					newRoom.Model.AddPlayer(Model.Player, playerPos);
					newRoom.AddPlayer(View.Player);
					newRoom.Controller.ResetPlayMode();

					door.IsUsed = true;
					door.IsOpen = true;
					foreach (var o in newRoom.Model[DoorModel.GetDoorPoint(nextDoor, newRoom.Model.Width, newRoom.Model.Height)])
					{
						if (o is DoorModel)
						{
							(o as DoorModel).IsUsed = true;
							(o as DoorModel).IsOpen = true;
						}
					}
				}
				newRoom.SetUnitsOpacity(Utils.Serp2(0, 1, (ticks - 0.5f) * 2));
			}
			ticks += Time.deltaTime / animationSpeed;
			if (Game.LightSystemEnabled)
				Game.UpdateLightSystem();
			yield return null;
		}
		Game.MainCamera.transform.localPosition = newCameraPos;
		newRoom.SetUnitsOpacity(1);
		View.CurrentRoom = newRoom;
		Model.CurrentRoom = newRoom.Model;

		Game.Model.Achievements.NoDamage.BeginRoom();

		Game.Save(false, "last");
	}

	/// <summary>
	/// Saves the turn that the player is about to play as undo_ plus the four-digit turn count,
	/// which Undo and Redo load.
	/// </summary>
	public void DoHistory()
	{
		string n = Model.TurnsPassed.ToString();
		while (n.Length < 4)
			n = "0" + n;
		Game.Save(false, "undo_" + n);
	}

	/// <summary>
	/// Deletes the saved turns, so no undo reaches back past a new level.
	/// </summary>
	public void ClearHistory()
	{
		if (System.IO.Directory.Exists(Game.SaveFolder))
			foreach (var file in System.IO.Directory.GetFiles(Game.SaveFolder, "undo_*.bin"))
				System.IO.File.Delete(file);
	}

	/// <summary>
	/// Loads undo_ plus the four-digit zero-padded turn count turns back, not below 0; TurnsPassed
	/// 12 and count 3 loads undo_0009. Nothing happens when no turn has passed.
	/// </summary>
	public void Undo(int count)
	{
		if (Model.TurnsPassed > 0)
		{
			int undoIndex = Mathf.Max(0, Model.TurnsPassed - count);
			string n = undoIndex.ToString();
			while (n.Length < 4)
				n = "0" + n;
			Game.Load("undo_" + n);
		}
	}

	/// <summary>
	/// Loads the save one turn ahead, so TurnsPassed 12 loads undo_0013.
	/// </summary>
	public void Redo()
	{
		string n = (Model.TurnsPassed + 1).ToString();
		while (n.Length < 4)
			n = "0" + n;
		Game.Load("undo_" + n);
	}

	#endregion

	public bool InGame
	{
		get { return inGame; }
		set { inGame = value; }
	}

	/// <summary>
	/// False only in the Forest for the Warrior hero on levels 1 through Devider.
	/// </summary>
	public bool IsTurnsActive
	{
		get { return !(Model.Type == DangeonType.Forest && Model.Level >= 1 && Model.Level <= Game.Settings.Room.Devider && Game.Model.CurrentHero.HeroSettings == Game.Settings.Warrior); }
	}

	/// <summary>
	/// False only in the Forest for the Warrior hero on level 1.
	/// </summary>
	public bool IsCritActive
	{
		get { return !(Model.Type == DangeonType.Forest && Model.Level == 1 && Game.Model.CurrentHero.HeroSettings == Game.Settings.Warrior); }
	}

	/// <summary>
	/// Subtracted from TurnsAdd when the level ends, with any excess taken from TurnsPassed.
	/// </summary>
	public int HiddenTurnsAdd
	{
		get { return hiddenTurnsAdd; }
		set { hiddenTurnsAdd = value; }
	}
}
