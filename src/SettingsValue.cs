/*
 * Refers to a settings asset by Guid and fetches the asset through Game.Settings.GetByID the first
 * time Value is read.
 */
using System;
using UnityEngine;

[Serializable]
public struct SettingsValue<T>
  where T : BaseSettings
{
  [System.NonSerialized]
  private T value;
  private Guid id;

  public SettingsValue(T value)
  {
    if (value != null)
    {
      id = value.GetID();
      this.value = value;
    }
    else
    {
      id = System.Guid.Empty;
      this.value = null;
    }
  }

  public Guid ID { get { return id; } }
  public T Value
  {
    get
    {
      // The lookup runs only for a non-empty ID, and the result is cached; a value built from null
      // keeps Guid.Empty and returns null.
      if (value == null && ID != Guid.Empty)
      {
        value = Game.Settings.GetByID<T>(ID);
      }
      return value;
    }
  }
}
