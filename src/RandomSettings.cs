/*
 * Integer range for random picks; GetValue passes Maximum + 1 to Utils.Random.Next so that Maximum
 * itself can come up, e.g. a range of 2 to 4 calls Next(2, 5).
 */
using System;
using UnityEngine;

[Serializable]
public struct RandomSettings
{
  public RandomSettings(int min, int max)
  {
    Minumum = min;
    Maximum = max;
  }

  public int GetValue()
  {
    return Utils.Random.Next(Minumum, Maximum + 1);
  }

  public int Minumum;

  public int Maximum;
}
