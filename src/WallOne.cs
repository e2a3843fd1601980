/*
 * Wall block whose child sprite gets its sorting order from its local position through
 * Room.GetSortingOrder every frame.
 */
using UnityEngine;

public class WallOne : Block
{
    private SpriteRenderer sprite;

    protected override void Awake()
    {
        base.Awake();
        sprite = GetComponentInChildren<SpriteRenderer>();
        // Called once in Awake so the order is right before the first frame.
        Update();
    }

    protected override void Update()
    {
        base.Update();
        sprite.sortingOrder = global::Room.GetSortingOrder(transform.localPosition);
    }
}
