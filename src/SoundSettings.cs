/*
 * Groups the game's sound references into GUI, gameplay, ambient and music sections, loaded as the
 * single Game.Settings.Sound from the Settings folder.
 */
using System;
using UnityEngine;

public class SoundSettings : BaseSettings
{
  [Serializable]
  public class GUIClass
  {
    public Sound Click;
    public Sound WindowOpen;
    public Sound WindowClose;
    public Sound Buy;
    public Sound Sell;
    public Sound Repair;
    public Sound EnterStatScreen;
    public Sound UnlockIcon;
    public Sound ScoreCounter;
  }

  /// <summary>
  /// Gameplay mixes three kinds: SoundInstance for LowHealth and LowMoves, Sound3D for the teleport
  /// and ice effects, and plain Sound for the rest.
  /// </summary>
  [Serializable]
  public class GamePlayClass
  {
    public SoundInstance LowHealth;
    public SoundInstance LowMoves;
    public Sound ScrollUnfold;
    public Sound Drink;
    public Sound AllEnemiesGone;
    public Sound Crit;
    public Sound WoodObjectDestroyed;
    public Sound ItemTake;
    public Sound ItemDrop;
    public Sound NewRoom;
    public Sound AddQuest;
    public Sound TakeCoins;
    public Sound TakeMoves;

    public Sound3D Teleport;
    public Sound3D IceBegin;
    public Sound3D IceProcess;
    public Sound3D IceEnd;
  };

  /// <summary>
  /// Ambient and Music each hold their own Village and Dangeon SoundInstance fields.
  /// </summary>
  [Serializable]
  public class AmbientClass
  {
    public SoundInstance Village;
    public SoundInstance Forest;
    public SoundInstance Dangeon;
    public SoundInstance Death;
    public SoundInstance Win;
  };

  [Serializable]
  public class MusicClass
  {
    public SoundInstance Village;
    public SoundInstance Dangeon;
  };

  public GUIClass GUI;
  public GamePlayClass GamePlay;
  public AmbientClass Ambient;
  public MusicClass Music;
};
