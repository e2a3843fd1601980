/*
 * Checks that GetAsset clones the prefab while every clone is in use and hands back an inactive
 * clone, made active again.
 */
using UnityEngine;
using Xunit;

public class ObjectPoolTests
{
    [Fact]
    public void ReusesAnInactiveCloneAndClonesAgainWhenNoneIsFree()
    {
        var prefab = new GameObject("Coin");
        var pool = new ObjectPool<GameObject>();

        var first = pool.GetAsset(prefab);
        var second = pool.GetAsset(prefab);
        Assert.NotSame(first, second);
        Assert.Equal("Coin(Clone)", first.name);

        // Deactivating the clone is what frees it for reuse.
        second.SetActive(false);
        Assert.Same(second, pool.GetAsset(prefab));
        Assert.True(second.activeSelf);
    }
}
