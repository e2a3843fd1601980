/*
 * A GameBehaviour subclass that adds no members of its own.
 */
using UnityEngine;

public class VillageGui : GameBehaviour
{
    public VillageGui()
    {
    }
}
