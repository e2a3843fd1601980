// The game's start on the console: the host's part of Unity's player. It builds the scene that the
// code loads by build index from its file in Resources/Scenes (the scene's objects as one prefab,
// components and wired fields as a scene file holds them), runs Engine frames and plays the player's
// input from a plain script; Debug.Log, scene loads and dialogs opening and closing print to
// standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Start
{
    static readonly string[] scenes = { "Splash", "Loading", "Game", "Comics" };
    static List<Dialog> openDialogs = new List<Dialog>();
    static List<FlowMessage> messages = new List<FlowMessage>();
    static List<(QuestDialogItem, string)> dialogLines = new List<(QuestDialogItem, string)>();
    static string tutorial;

    /// <summary>
    /// Plays an input script (a file, or "-" for standard input) or runs a number of frames (700 by
    /// default: the splash and the loading scene) from the given scene (0 by default), then quits the
    /// player; 1 when the game logged an exception.
    /// </summary>
    public static int Main(string[] args)
    {
        int errors = 0;
        openDialogs.Clear();
        messages.Clear();
        dialogLines.Clear();
        tutorial = null;
        Action<Exception> count = e => errors++;
        Engine.Error += count;
        SceneManager.Builder = Build;
        SceneManager.LoadScene(args.Length > 1 ? int.Parse(args[1]) : 0);
        string script = args.Length > 0 ? args[0] : "700";
        var lines = int.TryParse(script, out int frames) ? new[] { "frames " + frames } : (script == "-" ? Console.In.ReadToEnd() : File.ReadAllText(script)).Split('\n');
        foreach (var line in lines)
            if (!Application.isQuitting) Play(line.Trim());
        if (Application.isQuitting)
            Debug.Log("The game quits");
        if (Object.FindObjectOfType<Game>() != null)
        {
            LogDangeon();
            LogVillage();
        }
        Engine.Quit();
        Engine.Error -= count;
        return errors == 0 ? 0 : 1;
    }

    /// <summary>
    /// One line of the input script: frames N, key K (pressed for one frame), press K, release K,
    /// pointer X Y, click PATH, choose OPTION (in the dropdown that offers it), cell X Y (a click on the dungeon's cell), drag FROM TO, type PATH TEXT, slide PATH VALUE, show PATH, hero, room, quests, error TEXT, quit; # starts a comment.
    /// </summary>
    static void Play(string line)
    {
        var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        string arg = words.Length > 1 ? words[1] : "", rest = words.Length > 2 ? words[2] : "";
        switch (words[0])
        {
            case "frames": Frames(int.Parse(arg)); break;
            case "key": Input.SetKey(arg, true); Frames(1); Input.SetKey(arg, false); Frames(1); break;
            case "press": Input.SetKey(arg, true); Frames(1); break;
            case "release": Input.SetKey(arg, false); Frames(1); break;
            case "pointer": Input.mousePosition = new Vector3(float.Parse(arg), float.Parse(rest), 0f); Frames(1); break;
            case "click": var target = Find((arg + " " + rest).Trim()); Engine.Guard(() => Click(target)); Frames(1); break;
            case "drag": var (from, to) = (Find(arg), Find(rest)); Engine.Guard(() => Drag(from, to)); Frames(1); break;
            case "type": Find(arg).GetComponent<InputField>().text = rest; Frames(1); break;
            case "slide": var slider = Find(arg).GetComponent<Slider>(); Engine.Guard(() => slider.value = float.Parse(rest)); Frames(1); break;
            case "cell": Input.mousePosition = RoomController.CellToScreen(new Config.Point(int.Parse(arg), int.Parse(rest))); Play("click GUI/field"); break;
            case "choose": var dropdown = Object.FindObjectsOfType<Dropdown>().First(d => d.options.Any(o => o.text == (arg + " " + rest).Trim())); dropdown.value = dropdown.options.FindIndex(o => o.text == (arg + " " + rest).Trim()); Frames(1); break;
            case "show": Show(Find(arg)); break;
            case "hero": LogHero(); break;
            case "room": LogRoom(); break;
            case "quests": LogQuests(); break;
            case "error": Debug.LogException(new Exception(line.Substring(6))); Frames(1); break;
            case "quit": Application.Quit(); break;
            default: throw new InvalidDataException("Unknown input: " + line);
        }
    }

    static GameObject Find(string path)
    {
        var go = GameObject.Find(path);
        if (go == null)
            throw new InvalidDataException("No active object " + path);
        return go;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Application.isQuitting; i++)
        {
            Engine.Frame();
            var open = Dialog.OpenDialogs.Where(d => d != null).ToList();
            foreach (var d in open.Except(openDialogs))
                Debug.Log("Dialog " + d.name + " opened");
            foreach (var d in openDialogs.Except(open))
                Debug.Log("Dialog " + d.name + " closed");
            openDialogs = open;
            var shown = Object.FindObjectsOfType<FlowMessage>().ToList();
            foreach (var m in shown.Except(messages))
                Debug.Log("Message \"" + m.Text + "\"");
            messages = shown;
            var said = Object.FindObjectsOfType<QuestDialogItem>().Select(l => (l, l.Text)).ToList();
            foreach (var l in said.Except(dialogLines))
                Debug.Log("Line \"" + l.Item2 + "\"");
            dialogLines = said;
            var overlay = Object.FindObjectOfType<Tutorial>();
            var text = overlay != null && overlay.IsActive ? overlay.Text : null;
            if (text != null && text != tutorial)
                Debug.Log("Tutorial \"" + text + "\"");
            tutorial = text;
        }
    }

    static PointerEventData Pointer(GameObject over, GameObject press)
    {
        return new PointerEventData { position = Input.mousePosition, pressPosition = Input.mousePosition, pointerCurrentRaycast = new RaycastResult { gameObject = over }, pointerPressRaycast = new RaycastResult { gameObject = press } };
    }

    /// <summary>Whether a raycast reaches the object: no canvas group over it blocks raycasts, up to one that ignores its parents.</summary>
    static bool Hit(GameObject target)
    {
        for (var t = target.transform; t != null; t = t.parent)
        {
            var group = t.GetComponent<CanvasGroup>();
            if (group != null && group.enabled && !group.blocksRaycasts)
                return false;
            if (group != null && group.enabled && group.ignoreParentGroups)
                break;
        }
        return true;
    }

    /// <summary>Presses and releases the pointer on the object, as Unity's input module does: down, up, then click.</summary>
    static void Click(GameObject target)
    {
        if (!Hit(target))
        {
            Debug.Log(target.name + " takes no clicks now");
            return;
        }
        var data = Pointer(target, target);
        var pressed = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
        data.clickCount = 1;
        ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerClickHandler);
    }

    /// <summary>Presses on one object, drags the pointer over the other (two moves: the drag starts, then reaches it) and releases it there.</summary>
    static void Drag(GameObject from, GameObject to)
    {
        var data = Pointer(from, from);
        var pressed = ExecuteEvents.ExecuteHierarchy(from, data, ExecuteEvents.pointerDownHandler);
        var dragged = ExecuteEvents.GetEventHandler<IDragHandler>(from);
        ExecuteEvents.Execute(dragged, data, ExecuteEvents.beginDragHandler);
        Frames(1);
        var start = Camera.main.WorldToScreenPoint(from.transform.position);
        data.pressPosition = start;
        data.position = Camera.main.WorldToScreenPoint(to.transform.position);
        if ((data.position - data.pressPosition).magnitude < 10f)
            data.position = new Vector2(start.x + 10f, start.y);
        data.pointerCurrentRaycast = new RaycastResult { gameObject = to };
        for (int i = 0; i < 2; i++)
        {
            ExecuteEvents.Execute(dragged, data, ExecuteEvents.dragHandler);
            Frames(1);
        }
        ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.ExecuteHierarchy(to, data, ExecuteEvents.dropHandler);
        ExecuteEvents.Execute(dragged, data, ExecuteEvents.endDragHandler);
    }

    /// <summary>Prints what the object's widgets or item slot show; for none of them, its active children.</summary>
    static void Show(GameObject go)
    {
        var values = new List<string>();
        foreach (var c in go.GetComponents<Component>())
            switch (c)
            {
                case Text t: values.Add("text \"" + t.text + "\""); break;
                case Slider s: values.Add("value " + s.value); break;
                case InputField f: values.Add("text \"" + f.text + "\""); break;
                case CheckBox b: values.Add(b.IsChecked ? "checked" : "not checked"); break;
                case Dialog d: values.Add(d.IsOpen ? "open" : "closed"); break;
                case HeroDialogSlot h: values.Add("item " + Name(h.ItemModel) + (h.IsLocked ? ", locked" : "")); break;
            }
        if (values.Count == 0)
            values.Add("[" + string.Join(", ", go.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name)) + "]");
        Debug.Log(go.name + ": " + string.Join(", ", values));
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

    /// <summary>Logs the current hero: level, experience, money, stats, and the items worn, in the bag and on the belt.</summary>
    static void LogHero()
    {
        var hero = Game.Model.CurrentHero;
        Func<IEnumerable<ItemModel>, string> items = list => "[" + string.Join(", ", list.Select(Name)) + "]";
        Debug.Log("Hero " + hero.HeroSettings.name + " level " + hero.Level + ", XP " + hero.XP + "/" + hero.MaximumXP + ", gold " + hero.Gold + ", power " + hero.Power
            + ", attack " + hero.Attack + ", health " + hero.Health + "/" + hero.HealthMaximum + ", worn " + items(hero.HeroItems) + ", bag " + items(hero.BagItems)
            + ", belt " + items(hero.ToolItems));
    }

    /// <summary>An item as the hero dialog shows it: kind, rarity and strength; "-" for none.</summary>
    static string Name(ItemModel i)
    {
        return i == null ? "-" : i.ItemSettings.name + (i.RaritySettings != null ? " " + i.RaritySettings.name : "") + (i.HasStrength ? " " + i.Strength + "/" + i.MaximumStrength : "");
    }

    /// <summary>Logs the dungeon's room on screen: the player's cell, health and turns left, then each enemy, item and barrel still there and each door, with its cell.</summary>
    static void LogRoom()
    {
        if (Game.Dangeon == null || !Game.IsDangeon)
        {
            Debug.Log("No room on screen");
            return;
        }
        var room = Game.Dangeon.Model.CurrentRoom;
        var player = Game.Dangeon.Model.Player;
        Func<Config.Point, string> at = p => " at " + p.x + "," + p.y;
        Debug.Log("Room " + room.Position.x + "," + room.Position.y + ": player" + at(player.Position) + ", health " + player.Health + "/" + player.HealthMaximum
            + ", turns left " + Game.Model.CurrentHero.TurnsLeft + "; " + string.Join("; ", room.Enemies.Select(e => e.UnitSettings.name + at(e.Position)
                + (e.IsDead ? " dead" : ", health " + e.Health + "/" + e.HealthMaximum + (e.FreezeTurns > 0 ? ", frozen " + e.FreezeTurns : ""))).Concat(room.Items.Where(i => i.IsExists).Select(i => Name(i) + at(i.Position)))
                .Concat(room.Barrels.Where(b => b.IsExists).Select(b => "barrel" + at(b.Position))).Concat(room.Doors.Select(d => "door " + d.Type + at(d.Position)))));
    }

    /// <summary>Logs the current hero's quests: each active one with its stage and the goal's progress, the finished and failed ones, the quest items and the reward items that wait for room.</summary>
    static void LogQuests()
    {
        var hero = Game.Model.CurrentHero;
        Func<IEnumerable<Guid>, string> names = ids => "[" + string.Join(", ", ids.Select(id => Game.Settings.Quests.First(q => q.GetID() == id).name)) + "]";
        Debug.Log("Quests: active [" + string.Join(", ", Game.QuestSystem.ActiveQuests.Values.Select(q => q.Model.Settings.name + (q.Model.CurrentStage == null ? "" : " stage "
            + (q.Model.StageIndex + 1) + " " + q.Model.Goal.Value + "/" + q.Model.CurrentStage.Goal.Value))) + "], finished " + names(hero.FinishedQuests.Keys) + ", failed "
            + names(hero.FailedQuests.Keys) + ", quest items [" + string.Join(", ", hero.QuestItems.Select(i => i.Settings.name + " " + i.Count)) + "], rewards to take ["
            + string.Join(", ", hero.ComplateQuestItems.Select(i => Name(i) + (i.SkillSettings != null ? " " + i.SkillSettings.name : ""))) + "]");
    }

    /// <summary>Logs the buildings and heroes of the village on screen, locked or open.</summary>
    static void LogVillage()
    {
        if (Game.Village == null || !Game.IsVillage)
            return;
        Debug.Log("Village: " + string.Join(", ", Game.Village.Buildings.Select(b => b.name + ((b.HeroInfo != null ? b.HeroInfo.HeroModel.IsLock : b.Model.IsLock) ? " locked" : " open"))));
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
