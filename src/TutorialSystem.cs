/*
 * Drives a step-by-step tutorial. Each frame it fades a highlight overlay out or in, picks the
 * first unfinished step whose target is on screen and whose quest conditions all pass, and fills
 * the overlay with that step's text, light, arrow and window position. A chosen step goes into a
 * queue and becomes current only after the overlay has fully faded out, so steps never cross-fade.
 * A step ends through ComplateTutorial, which is called on a mouse release for pointer steps,
 * every frame while tutorials are switched off, or by other code; it records the step in the
 * model, runs its actions and reports analytics.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialSystem
{
    /// <summary>
    /// The step the overlay is showing; null while fading out or idle. Only Update sets it, from
    /// the queue, and HideTutorial clears it.
    /// </summary>
    private TutorialSettings currentTutorial = null;
    /// <summary>
    /// Steps waiting for the overlay to reach zero alpha; Update takes them from the front one at a
    /// time.
    /// </summary>
    private List<TutorialSettings> nextTutorials = new List<TutorialSettings>();
    /// <summary>
    /// Unfinished steps in the order of Game.Settings.Tutorials. That order is the priority, since
    /// Update shows the first one that qualifies.
    /// </summary>
    private List<TutorialSettings> activeTutorials = new List<TutorialSettings>();

    /// <summary>
    /// Seconds for a full fade between alpha 0 and 1. ShowTutorial sets 0.35 for play and 0.001 for
    /// the editor, so this start value applies only until the first ShowTutorial call.
    /// </summary>
    private float tutorialShowtime = 0.01f;

    /// <summary>
    /// Builds the candidate list once and leaves out every step whose ID the model already marks as
    /// finished, so this instance never offers those steps.
    /// </summary>
    public TutorialSystem()
    {
        foreach (TutorialSettings tutorial in Game.Settings.Tutorials)
        {
            if (!Game.Model.Tutorial.FinishedTutorials.ContainsKey(tutorial.GetID()))
            {
                activeTutorials.Add(tutorial);
            }
        }
    }

    /// <summary>
    /// Runs in four stages: fade out when idle, promote the next queued step, fill the overlay for
    /// the current step, and pick a new step when idle with an empty queue. ShowTutorial also calls
    /// it directly, so it can run more than once in a frame.
    /// </summary>
    public void Update()
    {
        Tutorial tutorialGui = Game.GUI.Tutorial;

        if (currentTutorial == null)
        {
            // Alpha falls by deltaTime / tutorialShowtime each frame and is clamped at 0. With
            // 0.35 s and a 60 fps frame (0.0167 s) that is about 0.048 per frame, so a full fade
            // takes about 21 frames.
            tutorialGui.Alpha = Mathf.Max(0.0f, tutorialGui.Alpha - Time.deltaTime / tutorialShowtime);
            tutorialGui.IsShowParticles = false;
            tutorialGui.IsActive = false;

            // Max clamps to exactly 0, so this exact comparison can succeed. The captured element
            // is released only once the overlay is fully gone.
            if (tutorialGui.Alpha == 0.0f)
            {
                Game.GUI.UncaptureElement();
            }
        }

        // Because this waits for alpha 0, a new step never appears until the previous one has
        // faded out completely.
        if (nextTutorials.Count > 0 && tutorialGui.Alpha == 0.0f && currentTutorial == null)
        {
            currentTutorial = nextTutorials[0];

            // Pointer steps skip CaptureElement and end through the click check in LateUpdate.
            // Other steps pass their GUI target, which GetGuiObject returns only for GuiObject
            // steps.
            if (!currentTutorial.IsPointer)
            {
                Game.GUI.CaptureElement(GetGuiObject(currentTutorial));
            }
    
            nextTutorials.RemoveAt(0);
        }

        // With tutorials switched off, the current step is completed at once, including one just
        // taken from the queue above. It is still recorded as finished and its actions still run,
        // but ComplateTutorial skips analytics in this case.
        if (!Game.Model.Tutorial.IsShowTutorials)
        {
            ComplateTutorial();
        }

        if (currentTutorial != null)
        {
            tutorialGui.Alpha = Mathf.Min(1.0f, tutorialGui.Alpha + Time.deltaTime / tutorialShowtime);

            tutorialGui.IsActive = true;
            tutorialGui.Text = currentTutorial.Text;
            tutorialGui.PointScale = currentTutorial.LightScale;
            // Positions are chained: the light sits at the target plus LightOffset, the arrow at
            // the light plus ArrowOffset, and the window is placed from the arrow according to its
            // anchor. Example: a target at (100, 50), LightOffset (0, 10) and ArrowOffset (0, 40)
            // put the light at (100, 60) and the arrow at (100, 100).
            tutorialGui.PointPosition = GetPointPosition(currentTutorial) + currentTutorial.LightOffset;
            tutorialGui.ArrowPosition = GetArrowPosition(currentTutorial, tutorialGui.PointPosition);
            tutorialGui.ArrowAngle = currentTutorial.ArrowAngle;
            tutorialGui.WindowPosition = GetWindowPosition(currentTutorial, tutorialGui.ArrowPosition, tutorialGui.WindowSize, tutorialGui.ScreenSize);

            // Steps with no target show no arrow and set IsLock. FieldCell steps get a non-flat
            // arrow and particles; every other target gets a flat arrow without particles.
            tutorialGui.IsShowArrow = currentTutorial.ArrowObject != TutorialSettings.TutorialObject.None;
            tutorialGui.IsLock = currentTutorial.ArrowObject == TutorialSettings.TutorialObject.None;
            tutorialGui.IsArrowFlat = currentTutorial.ArrowObject != TutorialSettings.TutorialObject.FieldCell;
            tutorialGui.IsShowParticles = currentTutorial.ArrowObject == TutorialSettings.TutorialObject.FieldCell;

            if (currentTutorial.Character == null)
            {
                tutorialGui.Portrait = null;
            }
            else
            {
                tutorialGui.Portrait = currentTutorial.Character.SmallImage;
            }
        }

        // New steps are picked only when nothing is showing or queued, so at most one step is in
        // flight.
        if (currentTutorial == null && nextTutorials.Count == 0)
        {
            foreach (TutorialSettings tutorial in activeTutorials)
            {
                bool isShow = false;

                // First gate: is the step's target available now? Steps without a target always
                // pass. The others need their object to exist, and FieldCell and VillageObject
                // steps also need no open dialog.
                switch (tutorial.ArrowObject)
                {
                case TutorialSettings.TutorialObject.None:
                    isShow = true;
                    break;
                case TutorialSettings.TutorialObject.FieldCell:
                    // A cell step needs a dungeon room in which the player can currently move.
                    isShow = Dialog.OpenDialogs.Count == 0 && Game.IsDangeon && Game.Dangeon.CurrentRoom != null && Game.Dangeon.CurrentRoom.Controller.CanMovePlayer();
                    break;
                case TutorialSettings.TutorialObject.GuiObject:
                    GameObject guiObject = GetGuiObject(tutorial);
                    // GetGuiObject returns null while its target is not reachable, and an object
                    // that is inactive in the hierarchy also fails this gate.
                    isShow = guiObject != null && guiObject.activeInHierarchy;
                    break;
                case TutorialSettings.TutorialObject.VillageObject:
                    isShow = Dialog.OpenDialogs.Count == 0 && GetVillageObject(tutorial) != null;
                    break;
                }

                // No step is picked while the quest dialog is waiting to open.
                if (isShow && !Game.GUI.QuestDialog.IsWaitForOpen)
                {
                    bool isConditionConrrect = true;

                    // Second gate: every quest condition must hold. A step with an empty
                    // Conditions list passes.
                    foreach (QuestSettings.QuestCondition condition in tutorial.Conditions)
                    {
                        if (!Game.QuestSystem.CheckCondition(condition))
                        {
                            isConditionConrrect = false;
                            break;
                        }
                    }

                    if (isConditionConrrect)
                    {
                        // ShowTutorial queues the step and runs Update again. The break ends the
                        // loop at once, so only one step is picked per pass, and the list is not
                        // walked after that nested Update, which may remove the step from
                        // activeTutorials.
                        ShowTutorial(tutorial);
                        break;
                    }
                }
            }
        }
    }

    public void LateUpdate()
    {
        // A left mouse button release completes a pointer step only once the overlay is more than
        // half faded in, about 0.175 s at the 0.35 s fade time, so a release just as the step
        // appears does not dismiss it.
        if (currentTutorial != null &&
            currentTutorial.IsPointer &&
            Input.GetKeyUp(KeyCode.Mouse0) &&
            Game.GUI.Tutorial.Alpha > 0.5f)
        {
            ComplateTutorial();
        }
    }

    /// <summary>
    /// Finds the position the light points at. A target that cannot be found, or a step with no
    /// target, gives (0, 0).
    /// </summary>
    private static Vector2 GetPointPosition(TutorialSettings tutorial)
    {
        switch (tutorial.ArrowObject)
        {
        case TutorialSettings.TutorialObject.FieldCell:
            {
                // The cell is turned into a screen point and then into a world point through the
                // GUI camera, so it lines up with the overlay. The Vector2 conversion drops z.
                return Game.GuiCamera.ScreenToWorldPoint(RoomController.CellToScreen(tutorial.Cell));
            }
        case TutorialSettings.TutorialObject.GuiObject:
            {
                GameObject guiObject = GetGuiObject(tutorial);

                if (guiObject != null)
                {
                    return guiObject.transform.position;
                }

                return new Vector2(0.0f, 0.0f);
            }
        case TutorialSettings.TutorialObject.VillageObject:
            {
                Collider2D guiObject = GetVillageObject(tutorial);

                if (guiObject != null)
                {
                    return guiObject.bounds.center;
                }

                return new Vector2(0.0f, 0.0f);
            }
        }

        return new Vector2(0.0f, 0.0f);
    }

    private static Vector2 GetArrowPosition(TutorialSettings tutorial, Vector2 pointPosition)
    {
        return pointPosition + tutorial.ArrowOffset;
    }

    /// <summary>
    /// Places the window's centre. For screen anchors, coordinates have (0, 0) at the screen centre
    /// with y up, and the window is first put flush in that corner before WindowPosition is added.
    /// Example: a (1920, 1080) screen and a (400, 200) window give ScreenLeftTop a base of (-960 +
    /// 200, 540 - 100) = (-760, 440). Any other anchor uses WindowPosition unchanged.
    /// </summary>
    private static Vector2 GetWindowPosition(TutorialSettings tutorial, Vector2 arrowPosition, Vector2 windowSize, Vector2 screenSize)
    {
        switch (tutorial.WindowAnchor)
        {
        case TutorialSettings.Anchor.Arrow:
            {
                return tutorial.WindowPosition + arrowPosition;
            }
        case TutorialSettings.Anchor.ScreenLeftTop:
            {
                Vector2 screenCorner = new Vector2(-screenSize.x * 0.5f + windowSize.x * 0.5f, screenSize.y * 0.5f - windowSize.y * 0.5f);

                return screenCorner + tutorial.WindowPosition;
            }
        case TutorialSettings.Anchor.ScreenLeftBottom:
            {
                Vector2 screenCorner = new Vector2(-screenSize.x * 0.5f + windowSize.x * 0.5f, -screenSize.y * 0.5f + windowSize.y * 0.5f);

                return screenCorner + tutorial.WindowPosition;
            }
        case TutorialSettings.Anchor.ScreenRightTop:
            {
                Vector2 screenCorner = new Vector2(screenSize.x * 0.5f - windowSize.x * 0.5f, screenSize.y * 0.5f - windowSize.y * 0.5f);

                return screenCorner + tutorial.WindowPosition;
            }
        case TutorialSettings.Anchor.ScreenRightBottom:
            {
                Vector2 screenCorner = new Vector2(screenSize.x * 0.5f - windowSize.x * 0.5f, -screenSize.y * 0.5f + windowSize.y * 0.5f);

                return screenCorner + tutorial.WindowPosition;
            }
        }

        return tutorial.WindowPosition;
    }

    /// <summary>
    /// A button that is not interactable counts as absent, so a step aimed at a disabled button is
    /// not picked.
    /// </summary>
    private static GameObject GetGuiObjectButton(UnityEngine.UI.Button button)
    {
        if (!button.interactable)
        {
            return null;
        }

        return button.gameObject;
    }

    /// <summary>
    /// Resolves a GuiObject step to the object it points at. It returns null whenever the matching
    /// dialog is closed or the target is not usable yet, and Update relies on that null to hold the
    /// step back.
    /// </summary>
    private static GameObject GetGuiObject(TutorialSettings tutorial)
    {
        if (tutorial.ArrowObject == TutorialSettings.TutorialObject.GuiObject)
        {
            switch (tutorial.GuiObject)
            {
            case TutorialSettings.GuiObjects.LevelComplateContinue:
                {
                    if (Game.GUI.Dangeon.ProgressDialog.IsOpen)
                    {
                        return GetGuiObjectButton(Game.GUI.Dangeon.ProgressDialog.Continue);
                    }
                }
                break;
            case TutorialSettings.GuiObjects.LevelUpHealth:
                {
                    if (Game.GUI.LevelUpDialog.IsOpen)
                    {
                        // The health upgrade may appear in either of the two level-up slots. The
                        // step points at whichever slot holds it, and gets null if neither does.
                        if (Game.GUI.LevelUpDialog.Improvement1 == Game.Settings.Improvements.Health)
                        {
                            return GetGuiObjectButton(Game.GUI.LevelUpDialog.CheckBox1.Button);
                        }
                        else if (Game.GUI.LevelUpDialog.Improvement2 == Game.Settings.Improvements.Health)
                        {
                            return GetGuiObjectButton(Game.GUI.LevelUpDialog.CheckBox2.Button);
                        }
                    }
                }
                break;
            case TutorialSettings.GuiObjects.LevelUpApply:
                {
                    if (Game.GUI.LevelUpDialog.IsOpen)
                    {
                        return GetGuiObjectButton(Game.GUI.LevelUpDialog.Apply);
                    }
                }
                break;
            case TutorialSettings.GuiObjects.HealthBottle:
                {
                    // The bottle step applies only with the health flag on, the hero at exactly 1
                    // health and no enemies left in the room. It then points at the first healing
                    // bottle in the tool items that has a panel slot.
                    if (Game.Model.Tutorial.IsShowHealthTutorial &&
                        Game.Model.CurrentHero.Health == 1 &&
                        Game.IsDangeon && Game.Dangeon.CurrentRoom != null &&
                        Game.Dangeon.CurrentRoom.Controller.IsNoEnemies())
                    {
                        foreach (ItemModel item in Game.Model.CurrentHero.ToolItems)
                        {
                            if (item != null && item.ItemSettings == Game.Settings.Bottles.Healing)
                            {
                                HeroDialogSlot slot = Game.GUI.ToolsPanel.GetSlot(item);

                                if (slot != null)
                                {
                                    return slot.gameObject;
                                }
                            }
                        }
                    }
                }
                break;
            case TutorialSettings.GuiObjects.HeroButton:
                {
                    if (Dialog.OpenDialogs.Count == 0)
                    {
                        return Game.GUI.LeftTop.ActiveHero.HeroButton.gameObject;
                    }
                }
                break;
            case TutorialSettings.GuiObjects.ItemInHeroDialog:
                {
                    if (Game.GUI.HeroDialog.IsOpen)
                    {
                        HeroDialogSlot slot = Game.GUI.HeroDialog.GetHeroSlot(tutorial.ItemType);

                        if (slot != null && slot.ItemModel != null)
                        {
                            return slot.gameObject;
                        }
                    }
                }
                break;
            case TutorialSettings.GuiObjects.ItemDialogClose:
                {
                    if (Game.GUI.ItemDialog.IsOpen)
                    {
                        return GetGuiObjectButton(Game.GUI.ItemDialog.CloseButton);
                    }
                }
                break;
            case TutorialSettings.GuiObjects.TurnsCount:
                {
                    if (Game.IsDangeon)
                    {
                        return Game.GUI.Dangeon.TimerText.gameObject;
                    }
                }
                break;
            case TutorialSettings.GuiObjects.RepairItem:
                {
                    if (Game.Model.Tutorial.IsShowRepairTutorial && Game.GUI.HeroDialog.IsOpen &&
                        Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Workshop)
                    {
                        // Chooses the repairable, damaged, affordable item with the lowest
                        // Strength / MaximumStrength ratio, checking hero items before bag items.
                        // The start value of 10 lets any ratio below 10 win, and strict < keeps
                        // the first of equal items. Example: items at 3/10 and 5/10 give ratios
                        // 0.3 and 0.5, so the 3/10 item is chosen.
                        ItemModel targetItem = null;
                        float minItemDurability = 10.0f;

                        foreach (ItemModel item in Game.Model.CurrentHero.HeroItems)
                        {
                            if (item != null && item.CanRepair && item.NeedRepair && Game.Model.CurrentHero.CheckPrice(item.RepairPrice))
                            {
                                float itemDurability = (float)item.Strength / item.MaximumStrength;

                                if (itemDurability < minItemDurability)
                                {
                                    minItemDurability = itemDurability;
                                    targetItem = item;
                                }
                            }
                        }

                        foreach (ItemModel item in Game.Model.CurrentHero.BagItems)
                        {
                            if (item != null && item.CanRepair && item.NeedRepair && Game.Model.CurrentHero.CheckPrice(item.RepairPrice))
                            {
                                float itemDurability = (float)item.Strength / item.MaximumStrength;

                                if (itemDurability < minItemDurability)
                                {
                                    minItemDurability = itemDurability;
                                    targetItem = item;
                                }
                            }
                        }

                        if (targetItem != null)
                        {
                            HeroDialogSlot slot = Game.GUI.HeroDialog.GetSlot(targetItem);

                            if (slot != null)
                            {
                                return slot.gameObject;
                            }
                        }
                    }
                }
                break;
            case TutorialSettings.GuiObjects.RepairButton:
                {
                    if (Game.Model.Tutorial.IsShowRepairTutorial && Game.GUI.HeroDialog.IsOpen &&
                        Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Workshop && Game.GUI.ItemDialog.IsOpen)
                    {
                        // The accept button is returned as soon as any item anywhere passes the
                        // repair test; this case does not check which item the item dialog shows.
                        foreach (ItemModel item in Game.Model.CurrentHero.HeroItems)
                        {
                            if (item != null && item.CanRepair && item.NeedRepair && Game.Model.CurrentHero.CheckPrice(item.RepairPrice))
                            {
                                return GetGuiObjectButton(Game.GUI.ItemDialog.AcceptButton);
                            }
                        }

                        foreach (ItemModel item in Game.Model.CurrentHero.BagItems)
                        {
                            if (item != null && item.CanRepair && item.NeedRepair && Game.Model.CurrentHero.CheckPrice(item.RepairPrice))
                            {
                                return GetGuiObjectButton(Game.GUI.ItemDialog.AcceptButton);
                            }
                        }
                    }
                }
                break;
            }
        }

        return null;
    }

    /// <summary>
    /// Resolves a VillageObject step to the collider of a village balloon, and only while the
    /// village is loaded. A null result means the step must wait.
    /// </summary>
    public static Collider2D GetVillageObject(TutorialSettings tutorial)
    {
        if (tutorial.ArrowObject == TutorialSettings.TutorialObject.VillageObject && Game.IsVillage)
        {
            switch (tutorial.VillageObject)
            {
            case TutorialSettings.VillageObjects.BuildingBuble:
                {
                    // Returns the balloon of the first building that has a character holding a
                    // quest goal or a quest to start.
                    foreach (VillageObject villageObject in Game.Village.Buildings)
                    {
                        foreach (CharacterController characterController in villageObject.Characters)
                        {
                            if (characterController.QuestGoal != null || characterController.StartQuest != null)
                            {
                                return villageObject.BalloonColider;
                            }
                        }
                    }
                }
                break;
            case TutorialSettings.VillageObjects.Dangeon:
                {
                    return Game.Village.Dangeon.BalloonColider;
                }
            case TutorialSettings.VillageObjects.Forest:
                {
                    return Game.Village.Forest.BalloonColider;
                }
            case TutorialSettings.VillageObjects.Workshop:
                {
                    // The workshop is a target only when it is unlocked, the repair flag is on,
                    // and at least one item passes the same repair test used in GetGuiObject.
                    if (!Game.Village.Workshop.Model.IsLock && Game.Model.Tutorial.IsShowRepairTutorial)
                    {
                        foreach (ItemModel item in Game.Model.CurrentHero.HeroItems)
                        {
                            if (item != null && item.CanRepair && item.NeedRepair && Game.Model.CurrentHero.CheckPrice(item.RepairPrice))
                            {
                                return Game.Village.Workshop.BalloonColider;
                            }
                        }

                        foreach (ItemModel item in Game.Model.CurrentHero.BagItems)
                        {
                            if (item != null && item.CanRepair && item.NeedRepair && Game.Model.CurrentHero.CheckPrice(item.RepairPrice))
                            {
                                return Game.Village.Workshop.BalloonColider;
                            }
                        }
                    }
                }
                break;
            }
        }

        return null;
    }

    /// <summary>
    /// Queues a step. With editor set, the fade becomes near instant and the current step is
    /// dropped without being recorded, so the given step takes over almost at once; otherwise the
    /// 0.35 s fade applies. A null tutorial changes only these settings.
    /// </summary>
    public void ShowTutorial(TutorialSettings tutorial, bool editor = false)
    {
        if (editor)
        {
            tutorialShowtime = 0.001f;
            HideTutorial();
        }
        else
        {
            tutorialShowtime = 0.35f;
        }

        if (tutorial != null)
        {
            nextTutorials.Add(tutorial);
            // Running Update now lets the step become current within this call if the overlay is
            // already at alpha 0; otherwise the step waits in the queue.
            Update();
        }
    }

    /// <summary>
    /// Clears the current step without recording it as finished. Update then fades the overlay out
    /// and can promote the next queued step.
    /// </summary>
    public void HideTutorial()
    {
        currentTutorial = null;
    }

    public void ComplateTutorial()
    {
        // Does nothing when no step is current.
        if (currentTutorial != null)
        {
            TutorialSettings saveCurrent = currentTutorial;

            HideTutorial();

            // Removing the step from activeTutorials stops this instance from offering it again.
            activeTutorials.Remove(saveCurrent);

            // The key check matters because SortedList.Add throws on a duplicate key. This method
            // stores true, and only the key's presence is read.
            if (!Game.Model.Tutorial.FinishedTutorials.ContainsKey(saveCurrent.GetID()))
            {
                Game.Model.Tutorial.FinishedTutorials.Add(saveCurrent.GetID(), true);
            }

            // Actions run after the step is recorded, even when tutorials are switched off.
            Game.QuestSystem.DoActions(null, saveCurrent.Actions);

            // Analytics are sent only while tutorials are on, so steps closed by switching
            // tutorials off are not reported.
            if (Game.Model.Tutorial.IsShowTutorials)
            {
                int tutorialID = -1;

                // The step's index is found by reference in the settings array and reported
                // one-based, so the third entry is reported as 3. A step missing from the array is
                // not reported.
                for (int i = 0; i < Game.Settings.Tutorials.Length; i++)
                {
                    if (Game.Settings.Tutorials[i] == saveCurrent)
                    {
                        tutorialID = i;
                        break;
                    }
                }

                if (tutorialID >= 0)
                {
                    Game.Analytics.StartTutorial();
                    Game.Analytics.ComplateTutorial(tutorialID + 1);

                    // FinishTutorial follows once this instance has no unfinished step left.
                    if (activeTutorials.Count == 0)
                    {
                        Game.Analytics.FinishTutorial();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Empties the queue only; a step already showing stays.
    /// </summary>
    public void ClearTutorials()
    {
        nextTutorials.Clear();
    }

    public TutorialSettings CurrentTutorial
    {
        get
        {
            return currentTutorial;
        }
    }
}
