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
}
