/*
 * Turns mouse input into village hover and clicks. Each frame Update clears the previous hover
 * flag and finds the village object under the cursor with a 2D physics point test. It marks that
 * object as hovered, switches to the trade cursor over shops, and fires the click only when the
 * button is released over the same object it was pressed on. A tutorial that points at a village
 * object limits hits to that object, and a tutorial that points anywhere else blocks all hits.
 */
using UnityEngine;

public class VillageController : BaseController
{
    /// <summary>
    /// Object hovered last frame; its IsMouseOver flag is reset at the start of each Update.
    /// </summary>
    private VillageObject lastMouseOver;
    /// <summary>
    /// Object under the cursor when the left button last went down, compared on release so that
    /// pressing on one object and releasing on another does not click.
    /// </summary>
    private VillageObject lastMouseDown;

    public VillageController(Village view)
    {
    }

    /// <summary>
    /// Converts the screen position to world space and takes the collider at that point. The
    /// VillageObject is then found through the collider's parents, so colliders on child objects
    /// such as balloons also count.
    /// </summary>
    private VillageObject FindObject(Vector3 pos)
    {
        if (Game.TutorialSystem.CurrentTutorial != null && Game.TutorialSystem.CurrentTutorial.ArrowObject != TutorialSettings.TutorialObject.VillageObject)
        {
            return null;
        }
        var colider = Physics2D.OverlapPoint(Game.MainCamera.ScreenToWorldPoint(pos));
        if (colider != null)
        {
            if (Game.TutorialSystem.CurrentTutorial != null && Game.TutorialSystem.CurrentTutorial.ArrowObject == TutorialSettings.TutorialObject.VillageObject)
            {
                var obj = TutorialSystem.GetVillageObject(Game.TutorialSystem.CurrentTutorial);
                if (obj != null)
                {
                    var vo = obj.GetComponentInParent<VillageObject>();
                    if (vo != colider.GetComponentInParent<VillageObject>())
                    {
                        return null;
                    }
                }
            }
            return colider.GetComponentInParent<VillageObject>();
        }
        return null;
    }

    public override void Update()
    {
        base.Update();

        if (lastMouseOver != null)
        {
            lastMouseOver.IsMouseOver = false;
        }
        lastMouseOver = null;
        // No hover at all while any dialog is open or the quest dialog is waiting to open.
        if (Dialog.OpenDialogs.Count == 0 && !Game.GUI.QuestDialog.IsWaitForOpen)
        {
            lastMouseOver = FindObject(Input.mousePosition);
        }
        if (lastMouseOver != null)
        {
            lastMouseOver.IsMouseOver = true;
            if (lastMouseOver.Controller.ShopCharacter != null)
            {
                Game.Cursors.Trade.Apply();
            }

            if (Input.GetKeyUp(KeyCode.Mouse0) && lastMouseDown == lastMouseOver)
			{
                if (Game.TutorialSystem.CurrentTutorial != null && Game.TutorialSystem.CurrentTutorial.ArrowObject == TutorialSettings.TutorialObject.VillageObject)
                {
                    // A click during a tutorial that points at a village object completes that
                    // tutorial before the click itself runs.
                    Game.TutorialSystem.ComplateTutorial();
                }
				lastMouseOver.Controller.OnClick();
			}
        }
        
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            // Pressing over empty ground stores null, so a later release over an object does not
            // count as a click.
            lastMouseDown = lastMouseOver;
        }
    }

    /// <summary>
    /// Searches every building's characters for the controller whose settings match; returns null
    /// if none does.
    /// </summary>
    public CharacterController GetCharacter(CharacterSettings character)
    {
        foreach (var _building in Game.Village.Buildings)
        {
            foreach (var _character in _building.Characters)
            {
                if (_character.Model.Settings == character)
                {
                    return _character;
                }
            }
        }
        return null;
    }
}
