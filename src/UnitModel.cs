/*
 * Holds a creature's changing state in plain fields and reads its fixed traits live from wrapped
 * settings, so assigning UnitSettings changes look, attack, steps and trait flags at once. Death
 * comes from Health, and immortality and unit presence build on that with the death count.
 */
using System;
using UnityEngine;

[Serializable]
public class UnitModel : DangeonObjectModel
{
	private SettingsValue<UnitSettings> unitSettings;
	private int healthAfterReborn;
	private int turnsToReborn;
	private int deathCount;
	/// <summary>
	/// The default of 2 applies only to player units, because the constructor overwrites it from
	/// settings for every other unit.
	/// </summary>
	private int health = 2;
	private int knockoutTurns;
	private int freezeTurns;
	private int rotation = -1;

	private bool isNpc;

	/// <summary>
	/// Leaves the settings unset, so settings-backed properties need UnitSettings assigned before
	/// they are read.
	/// </summary>
	protected UnitModel()
	{
	}

	public UnitModel(UnitSettings settings, bool isNpc, bool isPlayer)
	{
		this.isNpc = isNpc;

		unitSettings = new SettingsValue<UnitSettings>(settings);

		if (!isPlayer)
		{
			// Players skip this and keep health 2 with a maximum of 0 until these are assigned.
			healthAfterReborn = Health = settings.Health;
		}
	}

	public int TurnsToReborn {
		get { return turnsToReborn; }
		set { turnsToReborn = value; }
	}

	public int DeathCount {
		get { return deathCount; }
		set { deathCount = value; }
	}

	public int KnockoutTurns {
		get { return knockoutTurns; }
		set { knockoutTurns = value; }
	}

	public int FreezeTurns {
		get { return freezeTurns; }
		set { freezeTurns = value; }
	}

	public int Rotation {
		get { return rotation; }
		set { rotation = value; }
	}

	public GameObject Template {
		get { return unitSettings.Value.Template; }
	}

	public Texture Texture {
		get { return unitSettings.Value.Texture; }
	}

	public int StepsPerTurn {
		get { return unitSettings.Value.Turns; }
	}

	public virtual int Attack {
		get { return unitSettings.Value.Attack; }
	}

	public virtual int Health {
		get { return health; }
		set { health = value; }
	}

	public virtual int HealthMaximum {
		get { return healthAfterReborn; }
		set { healthAfterReborn = value; }
	}

	public bool IsImmortal {
		get { 
			// Immortality lasts only while deathCount is 1 or less: with the flag set, 1 gives
			// true and 2 gives false.
			return unitSettings.Value.IsImmortal && deathCount <= 1;
		}
	}

	public bool IsFire {
		get { return unitSettings.Value.IsFire; }
	}

	public bool IsTeleporter {
		get { return unitSettings.Value.IsTeleporter; }
	}

	public override bool IsUnit {
		get { return !IsDead || IsRise; }
	}

	public override bool IsNpc {
		get { return isNpc; }
	}

	public override bool IsGhost {
		get { return unitSettings.Value.IsGhost; }
	}

	public override bool IsDead {
		// Reads the virtual Health, so an override also changes death; any value of 0 or below
		// counts as dead.
		get { return Health <= 0; }
	}

	public int BaseXp {
		get { return unitSettings.Value.BaseXp; }
	}

	public UnitSettings UnitSettings {
		get { return unitSettings.Value; }
		set { unitSettings = new SettingsValue<UnitSettings>(value); }
	}
}
