using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void SplashAndLoadingLeadANewGameToTheComicsScene()
    {
        Assert.Equal(0, Start.Main(new[] { "700" }));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ANewGameInTheGameSceneCreatesTheForestDangeonFromTheShippedData()
    {
        Assert.Equal(0, Start.Main(new[] { "300", "2" }));
        Assert.True(Game.IsDangeon);
        var model = Game.Dangeon.Model;
        Assert.Equal(DangeonType.Forest, model.Type);
        Assert.NotNull(model.CurrentRoom);
        Assert.NotEmpty(model.CurrentRoom.Walls);
        Assert.NotNull(Game.Dangeon.Player);
        // The other tests run as in a fresh process, without this game scene and its Game.
        UnityEngine.Engine.ClearScene();
        typeof(Game).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
    }
}
