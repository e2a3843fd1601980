/*
 * Gives each settings asset a serialized GUID string; GetID parses it, and a malformed string
 * makes the Guid constructor throw.
 */
using System;
using UnityEngine;

public class BaseSettings : GameBehaviour
{
  [SerializeField]
  [HideInInspector]
  private string ID = string.Empty;

  public Guid GetID()
  {
    return new Guid(ID);
  }
}
