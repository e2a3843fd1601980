// The game's start on the console: the host's part of Unity's player. It builds the scenes that the
// code loads by build index (0: Splash, 1: Loading) from the game's own classes, wires their
// serialized fields as a scene file would, and runs Engine frames; Debug.Log prints to standard output.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Start
{
    /// <summary>Runs the given number of frames (700 by default: the splash and the loading scene); 1 when the game logged an exception.</summary>
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 700, errors = 0;
        Engine.Error += e => errors++;
        SceneManager.Builder = Build;
        SceneManager.LoadScene(0);
        for (int i = 0; i < frames && !Application.isQuitting; i++)
            Engine.Frame();
        return errors == 0 ? 0 : 1;
    }

    static void Build(int index)
    {
        Debug.Log("Scene " + index);
        switch (index)
        {
            case 0:
                Create<Splash>("Splash", splash => {
                    splash.gameObject.AddComponent<Image>();
                    Set(splash, "defaultSplash", new Texture2D(1, 1, TextureFormat.ARGB32, false, false));
                    Set(splash, "black", Child<Image>(splash, "Black"));
                });
                break;
            case 1:
                Create<Loading>("Loading", loading => {
                    var bar = new GameObject("ProgressBar").AddComponent<RectTransform>();
                    bar.SetParent(loading.transform, false);
                    for (int i = 0; i < 4; i++)
                        Child<Image>(bar, "Bar" + i);
                    Set(loading, "progressBar", bar);
                    Set(loading, "black", Child<Image>(loading, "Black"));
                });
                break;
            default:
                Debug.Log("Scene " + index + " is not built by the start yet");
                break;
        }
    }

    /// <summary>Builds the object inactive, so that Awake sees its fields set, as in a loaded scene.</summary>
    static void Create<T>(string name, Action<T> wire) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.AddComponent<RectTransform>();
        wire(go.AddComponent<T>());
        go.SetActive(true);
    }

    static T Child<T>(Component parent, string name) where T : Component
    {
        var child = new GameObject(name).AddComponent<T>();
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
