/*
 * An empty class marked as serializable, with no members.
 */
using System;
using UnityEngine;

[Serializable]
public class Serializable {
}
