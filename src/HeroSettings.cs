/*
 * Extends UnitSettings with what makes a playable hero: 3D sound events, UI templates, starting
 * checkpoints for the forest and the dungeon, item and improvement chance tables, default and
 * available items, and localized texts. The file also declares ItemChanceSettings and
 * RarityChanceSettings, the Value and Step rows that other settings reuse.
 */
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.Serialization;

public class HeroSettings : UnitSettings
{
    [Serializable]
    public class ImprovementChanceSettings
    {
        public ImprovementSettings Improvement;
        public int Value;
        public int Step;
        /// <summary>
        /// Improvement rows carry this third number beside Value and Step, which item and rarity
        /// rows do not have.
        /// </summary>
        public int RecoveryStep;
    }

    [Serializable]
    public class HeroSoundEventsClass
    {
        public Sound3D AttackBones;
        public Sound3D AttackFlesh;
        public Sound3D AttackWood;
        public Sound3D FistWhoosh;
        public Sound3D AttackFistBones;
        public Sound3D AttackFistFlesh;
        public Sound3D AttackFistWood;
        public Sound3D ArrowHard;
        public Sound3D ArrowSoft;
        public Sound3D Block;
        public Sound3D Idle2;

        public Sound3D WeaponNearBreak;
    }

    public HeroSoundEventsClass HeroSoundEvents;

    public int RageAttack = 6;

    public string LeaderBoardName = string.Empty;

    public RectTransform InfoPanelTemplate;

    public PlayerView HeroDialogTemplate;

    public int StartForestCheckPoint;

    public int StartDangeonCheckPoint;

    public ItemChanceSettings[] ItemChances;

    public ImprovementChanceSettings[] ImprovementChances;

    public ItemSettings[] DefaultItems;

    public ItemSettings[] AviableItems;

    public LocalizedString Name;

    public LocalizedString ItemFor;

    public LocalizedString LockText;
}

/// <summary>
/// These rows fill the item chance tables of both HeroSettings and CharacterSettings.
/// </summary>
[Serializable]
public class ItemChanceSettings
{
    public ItemSettings Type;
    public int Value;
    public int Step;
}

/// <summary>
/// These rows fill the rarity tables of both BasicRoomSettings and CharacterSettings.
/// </summary>
[Serializable]
public class RarityChanceSettings
{
    public int Value;
    public int Step;
}
