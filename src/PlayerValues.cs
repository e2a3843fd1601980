/*
 * Holds no data: its only member is an empty constructor.
 */
using UnityEngine;

public class PlayerValues
{
    #region Constructors

    public PlayerValues()
    {
    }

    #endregion
}
