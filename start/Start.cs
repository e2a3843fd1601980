// The game's start on the console: the host's part of Unity's player. It builds the scene that the
// code loads by build index from its file in Resources/Scenes (the scene's objects as one prefab,
// components and wired fields as a scene file holds them) and runs Engine frames; Debug.Log prints to
// standard output.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Start
{
    static readonly string[] scenes = { "Splash", "Loading", "Game", "Comics" };

    /// <summary>
    /// Runs the given number of frames (700 by default: the splash and the loading scene) from the
    /// given scene (0 by default); 1 when the game logged an exception.
    /// </summary>
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 700, errors = 0;
        Engine.Error += e => errors++;
        SceneManager.Builder = Build;
        SceneManager.LoadScene(args.Length > 1 ? int.Parse(args[1]) : 0);
        for (int i = 0; i < frames && !Application.isQuitting; i++)
            Engine.Frame();
        LogDangeon();
        return errors == 0 ? 0 : 1;
    }

    static void Build(int index)
    {
        Debug.Log("Scene " + index);
        var scene = index < scenes.Length ? Resources.Load<GameObject>("Scenes/" + scenes[index]) : null;
        if (scene == null)
            Debug.Log("Scene " + index + " is not built by the start yet");
        else
            Object.Instantiate(scene).name = scene.name;
    }

    /// <summary>Logs the rooms of the dungeon on screen and the objects in each.</summary>
    static void LogDangeon()
    {
        if (Game.Dangeon == null || !Game.IsDangeon)
            return;
        var model = Game.Dangeon.Model;
        Debug.Log("Dangeon " + model.Type + " level " + model.Level + ", " + model.Width + "x" + model.Height);
        for (int i = 0; i < model.Width; i++)
            for (int j = 0; j < model.Height; j++)
            {
                var room = model[i, j];
                if (room != null)
                    Debug.Log("Room " + i + "," + j + ": enemies [" + string.Join(", ", room.Enemies.Select(e => e.UnitSettings.name)) + "], items ["
                        + string.Join(", ", room.Items.Select(e => e.ItemSettings.name)) + "], " + room.Barrels.Count + " barrels, " + room.Doors.Count + " doors, "
                        + room.Walls.Count + " walls, " + room.Skulls.Count + " skulls, " + room.Torches.Count + " torches");
            }
    }
}
