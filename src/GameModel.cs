/*
 * The saved state of the whole game: the heroes and the current one, the village and the
 * building the player is in, tutorial progress, achievements, the difficulty and the options
 * (language, volumes, animation speed). Game.Save writes it with BaseModel.BinaryFormatter and
 * Game.Load reads it back. Quest actions waiting to resume are kept only while the game runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class GameModel : BaseModel
{
	private List<HeroModel> heroes = new List<HeroModel>();
	private HeroModel currentHero;
	private VillageModel village = new VillageModel();
	private VillageObjectModel currentBuilding;
	private TutorialModel tutorial = new TutorialModel();
	private Achievements achievements = new Achievements();
	private bool isNewGame = true;
	private int complexity;
	private bool doQuestActions = true;
	private string language = I2.Loc.LocalizationManager.CurrentLanguage;
	private float soundVolume = 1f;
	private float musicVolume = 1f;
	private float animationSpeed = 0.5f;

	/// <summary>
	/// Quest action lists that had to wait, with their quests; Game.Save does not save while any
	/// is queued, so the list is not written and starts empty after loading.
	/// </summary>
	[NonSerialized]
	private List<Tuple<ActiveQuestController, List<QuestSettings.QuestAction>>> questActionsList = new List<Tuple<ActiveQuestController, List<QuestSettings.QuestAction>>>();

	/// <summary>
	/// A new game has both heroes and plays the warrior first.
	/// </summary>
	public GameModel()
	{
		heroes.Add(new HeroModel(Game.Settings.Warrior));
		heroes.Add(new HeroModel(Game.Settings.Archer));
		currentHero = heroes[0];
	}

	public override void OnSerialize(bool read)
	{
		base.OnSerialize(read);
		foreach (var hero in heroes)
			hero.OnSerialize(read);
		if (read)
			questActionsList = new List<Tuple<ActiveQuestController, List<QuestSettings.QuestAction>>>();
	}

	/// <summary>
	/// Returns the model of the hero with these settings, or null when there is none.
	/// </summary>
	public HeroModel GetHeroModel(HeroSettings settings)
	{
		foreach (var hero in heroes)
		{
			if (hero.HeroSettings == settings)
				return hero;
		}
		return null;
	}

	/// <summary>
	/// Makes the hero with these settings the current one; unknown settings leave it unchanged.
	/// </summary>
	public void ChangeHero(HeroSettings settings)
	{
		var hero = GetHeroModel(settings);
		if (hero != null)
			currentHero = hero;
	}

	public List<HeroModel> Heroes
	{
		get { return heroes; }
	}

	public HeroModel CurrentHero
	{
		get { return currentHero; }
	}

	public VillageModel Village
	{
		get { return village; }
	}

	public VillageObjectModel CurrentBuilding
	{
		get { return currentBuilding; }
		set { currentBuilding = value; }
	}

	public TutorialModel Tutorial
	{
		get { return tutorial; }
	}

	public Achievements Achievements
	{
		get { return achievements; }
	}

	public bool IsNewGame
	{
		get { return isNewGame; }
		set { isNewGame = value; }
	}

	/// <summary>
	/// 0 until the player has chosen; Game.Start then takes ComplexityDialog.Complexity. Callers
	/// treat 1 as easy and 3 as hard.
	/// </summary>
	public int Complexity
	{
		get { return complexity; }
		set { complexity = value; }
	}

	/// <summary>
	/// False after the final quest ends the game, until ProgressDialog turns it back on; Game.Save
	/// does not save while it is false.
	/// </summary>
	public bool DoQuestActions
	{
		get { return doQuestActions; }
		set { doQuestActions = value; }
	}

	public List<Tuple<ActiveQuestController, List<QuestSettings.QuestAction>>> QuestActionsList
	{
		get { return questActionsList; }
	}

	public string Language
	{
		get { return language; }
		set { language = value; }
	}

	public float SoundVolume
	{
		get { return soundVolume; }
		set { soundVolume = value; }
	}

	public float MusicVolume
	{
		get { return musicVolume; }
		set { musicVolume = value; }
	}

	/// <summary>
	/// 0 to 1; UnitController turns it into an animation speed between 1.2 and 5.
	/// </summary>
	public float AnimationSpeed
	{
		get { return animationSpeed; }
		set { animationSpeed = value; }
	}
}
