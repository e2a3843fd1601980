/*
 * Per-unit data for enemies and NPCs: prefab template, texture, boolean flags, 3D sound events and
 * base combat numbers, with defaults of 1 attack, 3 health and 1 turn.
 */
using System;
using UnityEngine;

public class UnitSettings : BaseSettings
{
  [Serializable]
  public class SoundEventsClass
  {
    public Sound3D Whoosh;
    public Sound3D Attack;
    public Sound3D Hit;
    public Sound3D Walk;
    public Sound3D Death;
    public Sound Ambient;
    public Sound3D Rise;
    public Sound3D Teleport;
  };

  public GameObject Template;
  public Texture Texture;
  public bool IsFire;
  public bool IsFireDiemon;
  public bool IsImmortal;
  public bool IsGhost;
  public bool IsTeleporter;
  public SoundEventsClass SoundEvents;
  public int Attack = 1;
  public int Health = 3;
  public int Turns = 1;
  public int MinimumComplexity = 1;
  public int BaseXp = 20;
}
