/*
 * Builds and drives the village scene from its direct child objects. Init visits each child that
 * has a VillageObject and initialises it. If the saved village model has no model with the same
 * settings, Init adds the child's model there. Init then sorts the child into the dungeon, forest
 * or workshop slot, adds it to Buildings, and finally creates the controller. Refresh and
 * UpdateView walk the same children again, while GetMaximumLevelDangeon and GetBuilding search the
 * lists Init filled, so Init has to run before them.
 */
using UnityEngine;
using System.Collections.Generic;

public class Village : BaseView
{
    public VillageObject Dangeon { get; private set; }

    public VillageObject Forest { get; private set; }

    public VillageObject Workshop { get; private set; }

    public List<VillageObject> Buildings { get; private set; }

    /// <summary>
    /// Only the children whose settings mark them as a dungeon, searched by GetMaximumLevelDangeon.
    /// </summary>
    private List<VillageObject> dangeons;

    public VillageController Controller
    {
        get { return base.Controller as VillageController; }
        set { base.Controller = value; }
    }

    public VillageModel Model
    {
        // The village model inside the global game model, which is where Init appends new building
        // models.
        get { return Game.Model.Village; }
    }

    public void Init()
    {
        Buildings = new List<VillageObject>();
        dangeons = new List<VillageObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            VillageObject obj = transform.GetChild(i).GetComponent<VillageObject>();
            if (obj != null)
            {
                obj.Init();
                bool found = false;
                // A child counts as registered when some stored model has the same settings
                // reference.
                foreach (var _building in Model.Buildings)
                {
                    if (obj.Model != null && _building.Settings == obj.Model.Settings)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found && obj.Model != null)
                {
                    Model.Buildings.Add(obj.Model);
                }

                if (obj.Model != null)
                {
                    if (obj.Model.Settings != null && obj.Model.Settings.IsDangeon)
                    {
                        switch (obj.Model.Settings.DangeonType)
                        {
                            case DangeonType.Dangeon:
                                Dangeon = obj;
                                break;
                            case DangeonType.Forest:
                                Forest = obj;
                                break;
                            default:
                                // Any dungeon type other than Dangeon or Forest throws here.
                                throw new System.Exception();
                        }
                        dangeons.Add(obj);
                    }
                    else
                    {
                        // A non-dungeon building becomes the Workshop when any of its characters
                        // is a workshop; if several buildings qualify, the last one visited wins.
                        foreach (var _character in obj.Characters)
                        {
                            if (_character.Model.IsWorkshop)
                            {
                                Workshop = obj;
                                break;
                            }
                        }
                    }
                }
                // Every child with a VillageObject goes into Buildings, dungeons included.
                Buildings.Add(obj);
            }
        }
        Controller = new VillageController(this);
    }

    void OnEnable()
    {
        if (Game.Settings != null)
        {
            // Starts village ambient sound and music each time the village becomes active; skipped
            // while game settings are not loaded.
            Game.Settings.Sound.Ambient.Village.Play();
            Game.Settings.Sound.Music.Village.Play();
        }
    }

    void OnDisable()
    {
        if (Game.Settings != null)
        {
            // Both tracks are faded out rather than cut when the village is hidden.
            MusicController.FadeOut(Game.Settings.Sound.Ambient.Village);
            MusicController.FadeOut(Game.Settings.Sound.Music.Village);
        }
    }

    public void Refresh()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            VillageObject obj = transform.GetChild(i).GetComponent<VillageObject>();
            if (obj != null)
            {
                // Rebinds each child to its saved model before the view pass below.
                obj.Refresh();
            }
        }
        UpdateView();
    }

    public void UpdateView()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            VillageObject obj = transform.GetChild(i).GetComponent<VillageObject>();
            if (obj != null)
            {
                obj.UpdateView();
            }
        }
    }

    /// <summary>
    /// Picks the dungeon with the highest level and breaks ties by higher complexity. Both start at
    /// -1, so the first dungeon with level 0 or more replaces the empty start. Example: (level,
    /// complexity) pairs (2,1), (3,0), (3,2) give the third one. On a full tie the first one seen
    /// is kept, and the result is null when there are no dungeons.
    /// </summary>
    public VillageObject GetMaximumLevelDangeon()
    {
        int level = -1;
        int complexity = -1;
        VillageObject result = null;
        
        foreach (var d in dangeons)
        {
            if (d.Model.Dangeon.Level > level || (d.Model.Dangeon.Level == level && d.Model.Dangeon.Complexity > complexity))
            {
                level = d.Model.Dangeon.Level;
                complexity = d.Model.Dangeon.Complexity;
                result = d;
            }
        }
        return result;
    }

    /// <summary>
    /// Linear search by settings reference; returns null when no building uses those settings.
    /// </summary>
    public VillageObject GetBuilding(BuildingSettings settings)
    {
        foreach (var _building in Buildings)
        {
            if (_building.Model != null && _building.Model.Settings == settings)
            {
                return _building;
            }
        }
        return null;
    }
}
