/*
 * Four directions, plus Unknown for when none of them applies.
 */
using UnityEngine;

public enum Orientation
{
    Left,
    Right,
    Top,
    Bottom,
    Unknown
}
