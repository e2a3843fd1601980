/*
 * Declares the four torch orientations, valued zero through three in declared order.
 */
using System;
using UnityEngine;
using Internal;
using Random = UnityEngine.Random;

public enum TorchOrientation
{
	Left,
	Right,
	Top,
	Bottom
}
