/*
 * Random integer rounded down to a multiple of Step, optionally scaled by 1.5.
 */
using System;
using UnityEngine;

[Serializable]
public struct RandomWithStepSettings
{
  public RandomWithStepSettings(int min, int max, int step = 1)
  {
    Minumum = min;
    Maximum = max;
    Step = step;
  }

  public int GetValue(bool addStrength)
  {
    int val = Utils.Random.Next(Minumum, Maximum + 1);
    // Example: with min 3, max 9 and step 5, a draw of 7 gives 5, or 7 with addStrength (the floor
    // of 7.5); a draw of 3 gives 0, below Minumum, and Step 0 throws DivideByZeroException.
    int result = val - val % Step;
    if (addStrength) {
      result = Mathf.FloorToInt(result * 1.5f);
    }
    return result;
  }

  public int Minumum;

  public int Maximum;

  public int Step;
}
