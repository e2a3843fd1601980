/*
 * Builds a room with one door at 3,2 and checks which cells block a null mover and which lines
 * give sight.
 */
using Config;
using Xunit;

public class RoomModelTests
{
    [Fact]
    public void ADoorBlocksAllButThePlayerAndSightRunsOnlyAlongFreeLines()
    {
        var room = new RoomModel(new Point(0, 0), null, new WallsGenerateParams(0, 0));
        room.AddDoor(new DoorModel(new Point(3, 2), DoorType.Door));

        Assert.True(room.CheckCollision(null, new Point(3, 2)));
        // A cell left of the room also collides.
        Assert.True(room.CheckCollision(null, new Point(-1, 2)));
        Assert.False(room.CheckCollision(null, new Point(3, 3)));

        // This row runs through the door cell, so sight is blocked.
        Assert.False(room.IsLineOfSight(new Point(1, 2), new Point(5, 2)));
        Assert.True(room.IsLineOfSight(new Point(1, 3), new Point(5, 3)));
        Assert.False(room.IsLineOfSight(new Point(1, 3), new Point(5, 4)));
    }
}
