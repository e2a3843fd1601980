/*
 * Checks that Point has value equality and hashing as a set key, and that it adds and scales by an
 * integer.
 */
using System.Collections.Generic;
using Config;
using Xunit;

public class PointTests
{
    [Fact]
    public void EqualCellsMeetAsOneKeyAndStepsAddUp()
    {
        var visited = new HashSet<Point> { new Point(2, 3) };
        var step = new Point(1, 0);
        Assert.Contains(new Point(1, 3) + step, visited);
        Assert.DoesNotContain(new Point(3, 2), visited);
        // (2,3) + (1,0) * 2 gives (4,3).
        Assert.Equal(new Point(4, 3), new Point(2, 3) + step * 2);
    }
}
