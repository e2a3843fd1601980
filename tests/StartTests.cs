using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    /// <summary>Each test plays on a machine of its own: saves and the window mode go to a new folder.</summary>
    public StartTests()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid());
    }

    /// <summary>Runs the start with an input script; what it printed.</summary>
    static string Play(string script, string scene = "0")
    {
        string file = Path.Combine(Application.persistentDataPath + ".txt");
        File.WriteAllText(file, script);
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { Assert.Equal(0, Start.Main(new[] { file, scene })); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    const string NewGame = "frames 700\nclick Comics/Canvas/language/russian\nclick Comics/Canvas/language/play\nframes 30\n"
        + "click Comics/Canvas/complexity/checkBox3\nclick Comics/Canvas/complexity/apply\nframes 30\nkey Mouse0\nframes 460\n";

    [Fact]
    public void ANewGameAsksLanguageAndDifficultyShowsTheComicsAndIsSavedOnQuitToBeContinued()
    {
        string output = Play(NewGame);
        Assert.Contains("Scene 3\nDialog language opened\nDialog complexity opened\nDialog language closed\nDialog complexity closed\nScene 1\nScene 2\n", output);
        Assert.Equal(3, Game.Model.Complexity);
        Assert.Equal("Russian", Game.Model.Language);
        var rooms = output.Substring(output.IndexOf("Dangeon Forest level 1, "));
        Assert.Matches("Room .*, [1-9][0-9]* walls", rooms);

        output = Play("frames 700");
        Assert.Contains("Scene 1\nScene 2\n", output);
        Assert.DoesNotContain("Scene 3", output);
        Assert.EndsWith(rooms, output);
        Assert.False(Game.IsNewGame);
    }

    [Fact]
    public void ThePauseMenuLeadsToCreditsOptionsRestartAndExitAndTheOptionsAreKept()
    {
        string output = Play(NewGame.Replace("click Comics/Canvas/language/russian\n", "") + "click GUI/leftTop_heroes1/heroButton\nframes 30\nkey Escape\nframes 30\nkey Mouse0\nframes 30\n"
            + "key Escape\nframes 20\nclick GUI/menu/resume\nframes 20\nkey Escape\nframes 20\nclick GUI/menu/developers\nframes 20\nkey Escape\nframes 20\n"
            + "key Escape\nframes 20\nclick GUI/menu/options\nframes 20\nslide GUI/options/soundSlider 0.25\nslide GUI/options/musicSlider 0.5\n"
            + "click GUI/options/languageButton\nclick GUI/options/fullScreen\nclick GUI/options/closeButton\nframes 20\n"
            + "key Escape\nframes 20\nclick GUI/menu/restart\nframes 20\nclick GUI/dynamicDialogs/ConfirmDialogTemplate(Clone)/no\nframes 20\n"
            + "click GUI/menu/exit\nframes 20\nclick GUI/dynamicDialogs/ConfirmDialogTemplate(Clone)/yes\nframes 20\nframes 100\n");
        Assert.Contains("Dialog menu opened\nDialog menu closed\nDialog menu opened\nDialog developers opened\nDialog menu closed\nDialog developers closed\n"
            + "Dialog menu opened\nDialog options opened\nDialog menu closed\nDialog options closed\nDialog menu opened\n"
            + "Dialog ConfirmDialogTemplate(Clone) opened\nDialog ConfirmDialogTemplate(Clone) closed\nDialog ConfirmDialogTemplate(Clone) opened\nThe game quits\n", output);

        output = Play("frames 700\nkey Escape\nframes 20\nclick GUI/menu/options\nframes 20\nshow GUI/options/soundSlider\nshow GUI/options/musicSlider\n"
            + "show GUI/options/fullScreen\nshow GUI/options/languageButton/Text\n");
        Assert.Contains("soundSlider: value 0.25\nmusicSlider: value 0.5\nfullScreen: checked\nText: text \"Russian\"\n", output);
    }

    [Fact]
    public void AnErrorOpensTheExceptionDialogWhoseButtonReloadsTheGame()
    {
        string output = Play("frames 300\nerror Something went wrong\nframes 20\nclick GUI/exceptionDialog/reloadButton\nframes 200\n", "2");
        Assert.Contains("Exception: Something went wrong\nDialog exceptionDialog opened\nScene 1\n", output);
    }
}
