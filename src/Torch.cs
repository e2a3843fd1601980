/*
 * A wall torch view in a dungeon room. Room builds one per torch of its model from the prefab of
 * the torch's orientation; the view holds nothing beyond its room and model.
 */
using UnityEngine;

public class Torch : DangeonObject
{
}
