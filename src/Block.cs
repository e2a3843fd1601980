/*
 * A dungeon object type with no behaviour of its own.
 */
using UnityEngine;

public class Block : DangeonObject
{

}
