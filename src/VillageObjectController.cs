/*
 * Decides what a click on a village object does. The constructor takes the object's first
 * character that is a shop or a workshop. OnClick routes a building click to quest talk first,
 * then quest start, then opening a dungeon or a shop or workshop dialog. A hero click either shows
 * the hero's lock text or goes on to HeroInfo. Locked buildings and dungeons only show a message.
 */
using UnityEngine;
using System;

public class VillageObjectController : BaseController
{
	private VillageObject View;

	public VillageObjectController(VillageObject view)
	{
		View = view;

        // The first shop or workshop character ends the search, so at most one of the two is set;
        // Model reads View.Model, which has to be bound before construction.
        foreach (var c in Model.Characters)
        {
            if (c.IsShop)
            {
                ShopCharacter = c;
                break;
            }
            else if (c.IsWorkshop)
            {
                WorkshopCharacter = c;
                break;
            }
        }
    }

    private VillageObjectModel Model
    {
        get { return View.Model; }
    }

    public CharacterModel ShopCharacter { get; private set; }

    public CharacterModel WorkshopCharacter { get; private set; }

    public void Open()
    {
        // Opens without any quest handling; the dungeon flag in the settings picks the path.
        if (Model.Settings.IsDangeon)
        {
            OpenDangeon();
        }
        else
        {
            OpenBuilding();
        }
    }

    private void OpenBuilding()
    {
        if (Model.IsLock)
        {
            // Next(3) returns 0, 1 or 2, choosing one of three locked-building messages at random.
            switch (Utils.Random.Next(3))
            {
                case 0:
                    Game.GUI.Message.ShowMessage(Strings.Messages.BuildingIsLocked1);
                    break;
                case 1:
                    Game.GUI.Message.ShowMessage(Strings.Messages.BuildingIsLocked2);
                    break;
                case 2:
                    Game.GUI.Message.ShowMessage(Strings.Messages.BuildingIsLocked3);
                    break;
            }
        }
        else
        {
            // The shop takes precedence; an unlocked building with neither character opens
            // nothing.
            if (ShopCharacter != null)
            {
                Game.GUI.HeroDialog.OpenShop(ShopCharacter);
                View.ClickSound.Play();
                View.OnOpen();
            }
            else if (WorkshopCharacter != null)
            {
                Game.GUI.HeroDialog.OpenWorkshop(WorkshopCharacter);
                View.ClickSound.Play();
                View.OnOpen();
            }
        }
    }

    private void OpenDangeon()
    {
        if (Model.Settings.DangeonType == DangeonType.Dangeon && Model.IsLock)
        {
            Game.GUI.Message.ShowMessage(Strings.Messages.DangeonIsLocked);
        }
        else if (Model.Settings.DangeonType == DangeonType.Forest && Model.IsLock)
        {
            Game.GUI.Message.ShowMessage(Strings.Messages.ForestIsLocked);
        }
        else
        {
            // Shows the dungeon of the clicked object's type, with the clicked object's own model.
            Game.ShowDangeon(View.Model, View.Model.Settings.DangeonType, true, true);
        }
    }

    public void OnClick()
    {
        switch (View.Type)
        {
            case VillageObject.VillageObjectType.Building:
                // Quest goals come first: a character with a goal fires a talk-to event and adds
                // the goal's dialog, which ends the click.
                foreach (var character in View.Characters)
                {
                    if (character.QuestGoal != null)
                    {
                        Game.QuestSystem.DoGoalEvent(GoalEvent.TalkTo(character.Model.Settings));
                        character.QuestGoal.Quest.Model.AddDialog(character.QuestGoal.Settings.Dialog);
                        View.ClickSound.Play();
                        return;
                    }
                }
                // Next, a character offering a quest starts it; only when neither case applies
                // does the building open.
                foreach (var character in View.Characters)
                {
                    if (character.StartQuest != null)
                    {
                        Game.QuestSystem.StartQuest(character.StartQuest, false);
                        View.ClickSound.Play();
                        return;
                    }
                }
                if (View.Model.Settings.IsDangeon)
                {
                    OpenDangeon();
                }
                else
                {
                    OpenBuilding();
                }
                break;
            case VillageObject.VillageObjectType.Hero:
                // Hero objects without a hero model ignore clicks.
                if (View.HeroInfo.HeroModel != null)
                {
                    if (View.HeroInfo.HeroModel.IsLock)
                    {
                        Game.GUI.Message.ShowMessage(View.HeroInfo.HeroSettings.LockText);
                    }
                    else
                    {
                        View.HeroInfo.OnClick();
                    }
                }
                break;
        }
    }
}
