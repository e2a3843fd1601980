/*
 * Plans and plays the turns of one dungeon unit, player or enemy, through a queue of UnitEvent
 * records. Planning methods append events and update the room model straight away. CalcGoLogic,
 * CalcAttackLogic and CalcSkipTurnLogic plan for the player, and CalcEnemyLogic plans for enemies.
 * DoLogic moves a simulation cursor over enemy events, and Update replays only events that cursor
 * has passed, starting coroutines such as DoGo, DoAttack, DoSkipTurn and DoAmulet. The two
 * cursors, simulateEventIndex and doEventIndex, keep playback behind simulation, and the list is
 * cleared once both reach its end. The isBusy flag serialises this unit's coroutines and lets an
 * attacker hold its targets until their hit or death animations finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Config;
using UnityEngine;
using Point = Config.Point;

/// <summary>
/// Controller for one Unit view. Derived controllers can override the virtual hooks near the end
/// (OnBlock, OnAttack, GetIsCrit, OnHit, IsRage, CanFire and others) to change combat, while the
/// queue, path planning and animation stay here.
/// </summary>
public class UnitController : BaseController
{
    #region Classes

    /// <summary>
    /// One queued step of a unit's turn. Only the static factories create it, and each fills just
    /// the properties its UnitEventType needs, leaving the rest null or false. Of the publicly
    /// settable ones, DoTurnFlag and DoHistoryFlag are set after queuing by CalcPlayerLogic, and
    /// TurnIndex is set by the CalcTurn factory.
    /// </summary>
    private class UnitEvent
    {
        private UnitEvent(UnitEventType type)
        {
            Type = type;
        }

        public UnitEventType Type { get; private set; }
        public Point BeginPosition { get; private set; }
        public Point EndPosition { get; private set; }
        public AttackEffect EffectTemplate { get; private set; }
        public ScrollSettings ScrollSettings { get; private set; }
        public ScrollAction ScrollAction { get; private set; }
        public SkillSettings AmuletSettings { get; private set; }
        public List<Unit> Units { get; private set; }
        public List<Barrel> Barrels { get; private set; }
        public List<Point> Positions { get; private set; }
        public List<Point> Path { get; private set; }
        public DoorModel DoorModel { get; private set; }
        public bool IsFast { get; private set; }
        public bool IsTeleport { get; private set; }
        public bool IsBottle { get; private set; }
        /// <summary>
        /// Coroutine factory that DoSkipTurn invokes only at playback time, after the bottle or
        /// scroll animation has started and half a second has passed.
        /// </summary>
        public Func<IEnumerator> Action { get; private set; }
        /// <summary>
        /// Set on a Move event by CalcPlayerLogic. DoGo then runs the room turn, and with
        /// DoHistoryFlag the dungeon history, when the player arrives at EndPosition, so no
        /// separate DoTurn or DoHistory event is queued after a move.
        /// </summary>
        public bool DoTurnFlag { get; set; }
        public bool DoHistoryFlag { get; set; }
        /// <summary>
        /// Passed to the room controller's CalcTurn when a CalcTurn event plays; CalcPlayerLogic
        /// always queues it with 1.
        /// </summary>
        public int TurnIndex { get; set; }

        /// <summary>
        /// Move from one cell to another. Update merges consecutive moves into one DoGo path and
        /// takes IsFast and IsTeleport from the first move of the run.
        /// </summary>
        public static UnitEvent Move(Point beginPosition, Point endPosition, bool fast, bool teleport)
        {
            var result = new UnitEvent(UnitEventType.Move)
            {
                BeginPosition = beginPosition,
                EndPosition = endPosition,
                IsFast = fast,
                IsTeleport = teleport
            };
            return result;
        }

        /// <summary>
        /// Attack built from a cell only; Units stays null, and Update reads that as "resolve the
        /// target at EndPosition when played". Enemy attacks and the player's attack at the end of
        /// a path use this form.
        /// </summary>
        public static UnitEvent Attack(Point position)
        {
            var result = new UnitEvent(UnitEventType.Attack);
            result.BeginPosition = position;
            result.EndPosition = position;
            return result;
        }

        /// <summary>
        /// Attack with explicit targets, built by CalcAttackLogic for scroll, amulet and
        /// multi-target attacks. The same list objects reach DoAttack, which removes dead units
        /// from Units in place.
        /// </summary>
        public static UnitEvent Attack(List<Unit> units, List<Barrel> barrels, List<Point> positions, ScrollSettings scrollSettings, ScrollAction scrollAction, SkillSettings amuletSettings)
        {
            var result = new UnitEvent(UnitEventType.Attack)
            {
                Units = units,
                Barrels = barrels,
                Positions = positions,
                ScrollSettings = scrollSettings,
                ScrollAction = scrollAction,
                AmuletSettings = amuletSettings
            };
            return result;
        }

        public static UnitEvent SkipTurn(bool isBottle, Func<IEnumerator> turnAction)
        {
            var result = new UnitEvent(UnitEventType.SkipTurn);
            result.IsBottle = isBottle;
            result.Action = turnAction;
            return result;
        }

        /// <summary>
        /// Deferred re-planning. When played, Update passes Path to CalcGoLogic, which treats its
        /// first element as the cell the player stands on at that moment.
        /// </summary>
        public static UnitEvent CalcLogic(List<Point> path, bool fast)
        {
            var result = new UnitEvent(UnitEventType.CalcLogic)
            {
                Path = path,
                IsFast = fast
            };
            return result;
        }

        public static UnitEvent DoTurn()
        {
            var result = new UnitEvent(UnitEventType.DoTurn);
            return result;
        }

        public static UnitEvent DoHistory()
        {
            var result = new UnitEvent(UnitEventType.DoHistory);
            return result;
        }

        /// <summary>
        /// Asks the room controller to plan the enemies' reply when played, instead of planning it
        /// at queue time.
        /// </summary>
        public static UnitEvent CalcTurn(int turnIndex)
        {
            var result = new UnitEvent(UnitEventType.CalcTurn);
            result.TurnIndex = turnIndex;
            return result;
        }

        /// <summary>
        /// Starts the room controller's WaitEnemies coroutine when played, so later events wait
        /// until the enemies have finished.
        /// </summary>
        public static UnitEvent WaitEnemies()
        {
            var result = new UnitEvent(UnitEventType.WaitEnemies);
            return result;
        }

        /// <summary>
        /// Door use at the end of a path; Update checks keys, opens the door and starts a room
        /// change for exit doors.
        /// </summary>
        public static UnitEvent Door(DoorModel door)
        {
            var result = new UnitEvent(UnitEventType.Door);
            result.DoorModel = door;
            return result;
        }

        public static UnitEvent Amulet(SkillSettings amuletSettings)
        {
            var result = new UnitEvent(UnitEventType.Amulet);
            result.AmuletSettings = amuletSettings;
            return result;
        }

        /// <summary>
        /// Queued by CalcEnemyLogic for an immortal unit whose rebirth is due; DoLogic restores its
        /// health and removes its skull, and Update plays the rise animation.
        /// </summary>
        public static UnitEvent Rise()
        {
            var result = new UnitEvent(UnitEventType.Rise);
            return result;
        }

        /// <summary>
        /// Empty event that fills an enemy's turn slot, so both cursors still advance without
        /// anything happening.
        /// </summary>
        public static UnitEvent Skip()
        {
            var result = new UnitEvent(UnitEventType.Skip);
            return result;
        }
    }

    /// <summary>
    /// Event kinds; DoLogic acts only on Move and Rise, while Update gives each kind its own
    /// playback.
    /// </summary>
    public enum UnitEventType
    {
        Move,
        Attack,
        SkipTurn,
        CalcLogic,
        DoTurn,
        DoHistory,
        CalcTurn,
        WaitEnemies,
        Door,
        Amulet,
        Rise,
        Skip
    }

    /// <summary>
    /// A cell of a DoGo path, plus whether to run the room turn and the dungeon history after
    /// arriving there; only the player's DoGo reads the two flags.
    /// </summary>
    private struct GoPoint
    {
        public Point Position;
        public bool DoTurn;
        public bool DoHistory;

        public GoPoint(Point position, bool doTurn, bool doHistory)
        {
            Position = position;
            DoTurn = doTurn;
            DoHistory = doHistory;
        }
    }
    #endregion
    public const float ActionTime = 0.15f;

    /// <summary>
    /// Steps left to plan for this enemy in the current turn. The first CalcEnemyLogic call of a
    /// turn resets it to StepsPerTurn, each call takes one, and a longer move takes its extra
    /// length too.
    /// </summary>
    private int turns;
    /// <summary>
    /// Wander target used by GetAnyWay when no route to the player exists; cleared once reached or
    /// when GetNextTurn finds a route to the player.
    /// </summary>
    private Point? WayPoint;
    /// <summary>
    /// True while one of this unit's action coroutines runs; DoGo, DoAttack and DoSkipTurn wait for
    /// it to drop before starting. An attacking controller also sets it on its targets and clears
    /// it once their hit or death animation is over.
    /// </summary>
    private bool isBusy;
    /// <summary>
    /// Damage stored through Retribution and Thunder, dealt back to this unit at the end of its
    /// next DoAttack; the larger of the two is used, and both are then cleared.
    /// </summary>
    private int retributionValue;
    private int thunderValue;
    /// <summary>
    /// Shared event queue written by the Calc methods and read by DoLogic and Update.
    /// CalcPlayerLogic also reads other units' queues to look for Rise events.
    /// </summary>
    private List<UnitEvent> unitEvents = new List<UnitEvent>();
    /// <summary>
    /// Floor for AnimationSpeed. DoGo sets it to 5 for the length of a fast move and back to 0
    /// afterward, and MoveSpeed doubles whenever it is nonzero.
    /// </summary>
    private float minimumSpeed;
    private Unit view;
    /// <summary>
    /// Playback cursor: the next event Update will play. It never passes simulateEventIndex, the
    /// count of events already simulated by DoLogic or marked simulated by the player's Calc
    /// methods.
    /// </summary>
    private int doEventIndex;
    private int simulateEventIndex;
    /// <summary>
    /// Set by CalcEnemyLogic when it could not place this unit's step yet and wants another call
    /// for the same turn; every call clears it first.
    /// </summary>
    public bool IsNeedCalculate;

    private UnitModel Model
    {
        get
        {
            return view.Model;
        }
    }

    /// <summary>
    /// Village units always animate at 1. Elsewhere the game's animation-speed setting is blended
    /// by Utils.Lerp between 1.2 and 5, then raised to minimumSpeed, so during a fast move the
    /// result is at least 5.
    /// </summary>
    public float AnimationSpeed
    {
        get
        {
            if (view.IsVillage)
                return 1.0f;
            return Mathf.Max(Utils.Lerp(1.2f, 5.0f, Game.Model.AnimationSpeed), minimumSpeed);
        }
    }

    /// <summary>
    /// Movement and turning rate. It equals AnimationSpeed normally and twice it during a fast
    /// move; for example a fast move gives at least 5 × 2 = 10.
    /// </summary>
    public float MoveSpeed
    {
        get
        {
            if (minimumSpeed == 0)
                return AnimationSpeed;
            return AnimationSpeed * 2.0f;
        }
    }

    /// <summary>
    /// Keeps the Unit it drives; Model, the room and every animation call go through this view.
    /// </summary>
    public UnitController(Unit view)
    {
        this.view = view;
    }

    /// <summary>
    /// Rotates RotateObject about its local Y axis toward a target point, one frame at a time. It
    /// returns at once when there is no RotateObject or when the target is no more than 1 unit from
    /// the current local position.
    /// </summary>
    private IEnumerator DoTurn(Vector3 to)
    {
        if (view.RotateObject != null)
        {
            Vector3 dir = to - view.transform.localPosition;
            if (dir.magnitude > 1)
            {
                // Target yaw in degrees: the radian angle that Utils.GetAngle returns between
                // local +Y and the direction, converted to degrees and subtracted from 360.
                float angle = 360 - Utils.GetAngle(new Vector2(0, 1), dir.normalized) * 180 / Mathf.PI;
                while (true)
                {
                    float value = view.RotateObject.transform.localEulerAngles.y;

                    // Shifts the current yaw by whole turns until it lies within 180 degrees of
                    // the target, so the rotation takes the shorter side. For example, yaw 350
                    // with target 10 becomes -10 and turns up by 20 degrees instead of down by
                    // 340.
                    while (value - angle < -180)
                        value += 360;
                    while (value - angle > +180)
                        value -= 360;

                    // Degrees per frame scale with frame time, MoveSpeed and StepsPerTurn, so
                    // faster settings and multi-step units turn quicker. A step that would reach
                    // or pass the target snaps to it and ends the loop.
                    float delta = 500 * Time.deltaTime * MoveSpeed * Model.StepsPerTurn;
                    if (value < angle)
                    {
                        if (value + delta >= angle)
                        {
                            value = angle;
                            break;
                        }
                        else
                            value += delta;
                    }
                    else
                    {
                        if (value - delta <= angle)
                        {
                            value = angle;
                            break;
                        }
                        else
                            value -= delta;
                    }
                    view.RotateObject.transform.localEulerAngles = new Vector3(view.RotateObject.transform.localEulerAngles.x,
                        value, view.RotateObject.transform.localEulerAngles.z);
                    yield return null;
                }
                // Writes the exact target angle after the loop, because the break leaves before
                // the snapped value is applied to the transform.
                view.RotateObject.transform.localEulerAngles = new Vector3(view.RotateObject.transform.localEulerAngles.x,
                        angle, view.RotateObject.transform.localEulerAngles.z);
            }
        }
    }

    /// <summary>
    /// Plays a walk or teleport along path, where path[0] is the start cell and each later point is
    /// one destination. For the player it also commits each arrival to the room model and runs the
    /// per-point turn and history flags.
    /// </summary>
    private IEnumerator DoGo(List<GoPoint> path, bool fast, bool teleport)
    {
        // Waits for any earlier action of this unit to finish, then claims the unit until the end
        // of the path.
        while (isBusy)
            yield return null;

        isBusy = true;

        // A fast path raises the speed floor for its whole length; it is lowered again after the
        // last step.
        if (fast)
            minimumSpeed = 5.0f;

        // speed is 1 when the segment just entered continues straight into the next one; pos is
        // the cell the unit left last, used for that straight-line test.
        int speed = 0;
        Point pos = path[0].Position;

        Vector3 beginPosition = new Vector3();
        Vector3 endPosition = new Vector3();
        for (int i = 1; i < path.Count; ++i)
        {
            // Waits while another enemy's death animation plays on the next cell, so the unit does
            // not step onto it mid-death.
            while (!IsCanGo(path[i].Position))
            {
                view.PlayIdle();
                yield return null;
            }

            beginPosition = view.transform.localPosition;
            endPosition = Room.GetBlockPosition(path[i].Position, view.transform);
            int nextSpeed = 0;

            // Reveals items and skulls on the cell being left and hides those on the cell being
            // entered, while the unit stands there.
            ShowItems(path[i - 1].Position);
            HideItems(path[i].Position);

            // A teleport step plays the scroll animation, fades opacity to 0, jumps, then fades
            // back to the starting opacity. A step whose start and end are the same cell only
            // plays the scroll.
            if (teleport)
            {
                while (view.IsScrollPlaying)
                    yield return null;

                view.PlayScroll();

                // Телепорт
                if (path[i - 1].Position != path[i].Position)
                {
                    // Fade time in each direction: a third of 1/MoveSpeed for enemies, or 0.5
                    // seconds for the player. The player also gets the teleport sound, begin and
                    // end particle effects and 1.5-second pauses around the jump.
                    float teleportTime = 1.0f / MoveSpeed * 0.33f;
                    if (Model.IsPlayer)
                    {
                        teleportTime = 0.5f;
                        Game.Settings.Sound.GamePlay.Teleport.Play(view);
                        Game.Dangeon.Player.PlayEffect(Game.Dangeon.Player.Particles.TeleportBegin, false, true);
                        yield return Wait(1.5f);
                    }
                    Model.UnitSettings.SoundEvents.Teleport.Play(view);
                    float oldOpacity = view.Opacity;
                    while (true)
                    {
                        view.Opacity -= Time.deltaTime / teleportTime;
                        if (view.Opacity <= 0)
                        {
                            view.Opacity = 0;
                            break;
                        }
                        yield return null;
                    }
                    view.transform.localPosition = endPosition;
                    if (Model.IsPlayer)
                    {
                        Game.Dangeon.Player.PlayEffect(Game.Dangeon.Player.Particles.TeleportEnd, false, true);
                        yield return Wait(1.5f);
                    }
                    while (true)
                    {
                        view.Opacity += Time.deltaTime / teleportTime;
                        if (view.Opacity >= oldOpacity)
                        {
                            view.Opacity = oldOpacity;
                            break;
                        }
                        yield return null;
                    }
                    // Enemies pause one more fade time after appearing; the player already paused
                    // after the end effect.
                    if (!Model.IsPlayer)
                        yield return Wait(teleportTime);
                }

                // The next step does not start until the scroll animation started for this one is
                // over.
                while (view.IsScrollPlaying)
                    yield return null;
            }
            else
            {
                // A walking step first turns the unit toward the next cell.
                yield return DoTurn(endPosition);

                // Определение нужен ли плавный поворот
                if (i < path.Count - 1)
                {
                    // The move continues straight when the step just made equals the next step.
                    // For example, from (0,0) to (1,0) followed by (2,0) gives (-1,0) on both
                    // sides, so nextSpeed is 1.
                    if (pos - path[i].Position == path[i].Position - path[i + 1].Position)
                        nextSpeed = 1;
                }

                // The easing comes from whether motion carries in and out. Mode 0 starts from rest
                // into a straight run (Utils.SerpInv), mode 1 keeps a steady pace (Utils.Lerp),
                // mode 2 ends a run (Utils.Serp), and mode 3 is a single isolated step
                // (Utils.Serp2).
                int mode = 0;
                if (speed == 0 && nextSpeed == 1)
                    mode = 0;
                else if (speed == 1 && nextSpeed == 1)
                    mode = 1;
                else if (speed == 1 && nextSpeed == 0)
                    mode = 2;
                else if (speed == 0 && nextSpeed == 0)
                    mode = 3;

                view.PlayWalk();
                float beginTime = Time.time;
                while (true)
                {
                    // Progress runs from 0 to 1 over 1/(MoveSpeed × StepsPerTurn) seconds. The
                    // loop stops before drawing 1, and the exact end position is set after it.
                    float ticks = (Time.time - beginTime) * MoveSpeed * Model.StepsPerTurn;
                    if (ticks >= 1)
                        break;
                    switch (mode)
                    {
                        case 0:
                            view.transform.localPosition = new Vector3(
                                Utils.SerpInv(beginPosition.x, endPosition.x, ticks),
                                Utils.SerpInv(beginPosition.y, endPosition.y, ticks),
                                Utils.SerpInv(beginPosition.z, endPosition.z, ticks));
                            break;
                        case 1:
                            view.transform.localPosition = new Vector3(
                                Utils.Lerp(beginPosition.x, endPosition.x, ticks),
                                Utils.Lerp(beginPosition.y, endPosition.y, ticks),
                                Utils.Lerp(beginPosition.z, endPosition.z, ticks));
                            break;
                        case 2:
                            view.transform.localPosition = new Vector3(
                                Utils.Serp(beginPosition.x, endPosition.x, ticks),
                                Utils.Serp(beginPosition.y, endPosition.y, ticks),
                                Utils.Serp(beginPosition.z, endPosition.z, ticks));
                            break;
                        case 3:
                            view.transform.localPosition = new Vector3(
                                Utils.Serp2(beginPosition.x, endPosition.x, ticks),
                                Utils.Serp2(beginPosition.y, endPosition.y, ticks),
                                Utils.Serp2(beginPosition.z, endPosition.z, ticks));
                            break;
                    }
                    yield return null;
                }
                view.transform.localPosition = endPosition;
            }

            // The state for the straight-line test of the next step moves forward here.
            speed = nextSpeed;
            pos = path[i].Position;

            // For the player, each arrival updates the room model and tries to pick up an item. It
            // then runs the room turn and the dungeon history if the point carries those flags,
            // and reports a move to the quest system.
            if (Model.IsPlayer)
            {
                Game.Dangeon.CurrentRoom.Model.MoveObject(Model, pos);
                Game.Dangeon.Player.Controller.TryTakeItem(true);
                if (path[i].DoTurn)
                    Game.Dangeon.CurrentRoom.Controller.DoTurn(true);
                if (path[i].DoHistory)
                    Game.Dangeon.Controller.DoHistory();
                Game.QuestSystem.DoGoalEvent(GoalEvent.PlayerMoved());
            }
        }

        // The unit idles only once simulation has reached the end of the queue, meaning nothing
        // more is planned for it. Otherwise the next queued action takes over.
        if (simulateEventIndex >= unitEvents.Count)
        {
            view.PlayIdle();

            // Разворачиваем, если игрок сбоку
            if (!Model.IsPlayer)
            {
                // An enemy that sees the player turns toward its next planned cell when that cell
                // is nearer the player. It asks GetNextTurn with no step limit, and that call can
                // also change WayPoint.
                if (Game.Dangeon.CurrentRoom.Model.IsLineOfSight(Model.Position, Game.Dangeon.Model.Player.Position))
                {
                    Point? next = GetNextTurn(Model.Position, int.MaxValue);
                    if (next != null)
                    {
                        if ((Model.Position - Game.Dangeon.Model.Player.Position).sqrMagnitude > (next.Value - Game.Dangeon.Model.Player.Position).sqrMagnitude)
                            yield return DoTurn(Room.GetBlockPosition(next.Value, view.transform));
                    }
                }
            }
        }

        // Releases the unit and the speed floor; the player's pending action is reset so new input
        // can be taken.
        isBusy = false;

        if (fast)
            minimumSpeed = 0.0f;

        if (Model.IsPlayer)
            Game.Dangeon.Player.Controller.ResetAction();
    }

    /// <summary>
    /// Plays one attack from this unit on units, barrels and bare cells, and applies damage through
    /// DoHit when each hit lands. Projectile attacks fly one object per target; melee and effect
    /// attacks land after kickTime, with start times staggered per target. Afterward it settles
    /// stored retribution or thunder, releases the targets, checks victory for the player and plays
    /// any chained attacks that DoHit collected.
    /// </summary>
    protected IEnumerator DoAttack(List<Unit> hitUnits, List<Barrel> hitBarrels, List<Point> positions, ScrollSettings scrollSettings, ScrollAction scrollAction, SkillSettings amuletSettings, AttackEffect effectTemplate)
    {
        // A direct attack is a plain weapon strike with no scroll action, amulet or effect. Only
        // direct attacks play the attack animation, can crit and make the target turn round. More
        // than one target also makes the attack indirect below.
        bool isNotDirrectAttack = scrollAction != null || amuletSettings != null || effectTemplate != null;
        List<AttackInfo> nextAttacks = null;
        AmuletAction amuletAction = null;
        // A scroll's effect, or the effect of the amulet's AmuletAction, replaces any
        // effectTemplate passed in. The amulet's Begin is called before waiting for isBusy.
        if (scrollSettings != null)
        {
            effectTemplate = scrollSettings.EffectTemplate;
        }
        else if (amuletSettings != null)
        {
            amuletAction = amuletSettings.GetComponent<AmuletAction>();
            if (amuletAction != null)
            {
                amuletAction.Begin();
                effectTemplate = amuletAction.GetEffectTemplate();
            }
        }
        while (isBusy)
            yield return null;

        isBusy = true;
        // Waits for each target to be free and then claims it by setting its isBusy. Dead targets
        // are removed from the caller's list in place, and the index is held back so the element
        // shifted into slot i is checked too.
        for (int i = 0; i < hitUnits.Count; )
        {
            Unit hitUnit = hitUnits[i];
            while (hitUnit.Controller.isBusy)
                yield return null;
            if (hitUnit.Model.IsDead)
            {
                hitUnits.RemoveAt(i);
                --i;
            }
            else
                hitUnit.Controller.isBusy = true;
            ++i;
        }

        // With nothing left to hit, the unit is released and the coroutine ends without any
        // animation.
        int count = hitUnits.Count + hitBarrels.Count + positions.Count;
        if (count == 0)
        {
            isBusy = false;
            yield break;
        }

        if (count > 1)
            isNotDirrectAttack = true;

        if (!isNotDirrectAttack)
            view.PlayIdle();

        // Projectile mode is used when bare cells are targeted or when CanFire holds for any unit
        // or barrel position. When an amulet is used, its own IsFire decides instead.
        bool isFire = positions.Count > 0;
        if (!isFire)
        {
            foreach (var item in hitUnits)
            {
                if (CanFire(item.Model.Position))
                {
                    isFire = true;
                    break;
                }
            }
            if (!isFire)
            {
                foreach (var item in hitBarrels)
                {
                    if (CanFire(item.Model.Position))
                    {
                        isFire = true;
                        break;
                    }
                }
            }
        }
        if (amuletAction != null)
            isFire = amuletAction.IsFire;

        Vector3 endPosition = new Vector3(0, 0, 0);
        // The attacker turns to face the target only for a single target of a projectile or direct
        // attack; in other cases endPosition stays at the origin.
        if ((isFire || !isNotDirrectAttack) && count == 1)
        {
            if (hitUnits.Count > 0)
            {
                endPosition = hitUnits[0].transform.localPosition;
                yield return DoTurn(endPosition);
            }
            else if (hitBarrels.Count > 0)
            {
                endPosition = hitBarrels[0].transform.localPosition;
                yield return DoTurn(endPosition);
            }
            else if (positions.Count > 0)
            {
                endPosition = Room.GetBlockPosition(positions[0]);
                yield return DoTurn(endPosition);
            }
        }
        // In a direct attack the first target turns to face the attacker, unless it is frozen.
        if (hitUnits.Count > 0 && !isNotDirrectAttack)
        {
            if (!hitUnits[0].Controller.IsFreeze)
                yield return hitUnits[0].Controller.DoTurn(view.transform.localPosition);
        }

        bool isCrit = false;
        // Indirect attacks wait for any previous scroll animation and replay it only when a scroll
        // is used. Crits are rolled only for direct attacks, through GetIsCrit.
        if (isNotDirrectAttack)
        {
            while (view.IsScrollPlaying)
                yield return null;
            if (scrollSettings != null)
                view.PlayScroll();
        }
        else
        {
            isCrit = GetIsCrit();
        }

        if (isFire)
        {
            AttackEffect fireTemplate = null;
            float delay = 0;
            // A direct ranged attack plays its attack animation and sound first. A unit with its
            // own bullet object and exactly one target reuses that bullet and delays the flight by
            // AttackView.Delay, scaled by AnimationSpeed.
            if (!isNotDirrectAttack)
            {
                float wait = view.PlayAttack(true, isCrit);
                yield return Wait(wait / AnimationSpeed);

                Model.UnitSettings.SoundEvents.Attack.Play(view);

                if (view.AttackView != null && view.AttackView.Bullet != null && count == 1)
                {
                    fireTemplate = view.AttackView.Bullet;
                    delay = view.AttackView.Delay / AnimationSpeed;

                    if (view.AttackView.BulletParent != null)
                        fireTemplate.transform.SetParent(view.AttackView.BulletParent.transform, true);
                    fireTemplate.transform.localPosition = new Vector3(0, 0, 0);
                    fireTemplate.gameObject.SetActive(true);
                    fireTemplate.Begin();
                }
            }

            float beginTime = Time.time;
            while (beginTime + delay >= Time.time)
                yield return null;

            // Projectiles start at the attacker's local x and y, at the depth of the dungeon's
            // fire template. Targets are ordered units, then barrels, then cells, with a null hit
            // object for each cell, and every end point is then pushed to depth 100.
            Vector3 beginPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y, Game.Dangeon.FireTemplate.transform.localPosition.z);
            List<Vector3> endPositions = new List<Vector3>(count);
            List<DangeonObject> hitObjects = new List<DangeonObject>(count);
            List<Vector3> dirs = new List<Vector3>();
            List<float> lens = new List<float>();
            List<AttackEffect> fires = new List<AttackEffect>();

            foreach (var item in hitUnits)
            {
                endPositions.Add(new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, Game.Dangeon.FireTemplate.transform.localPosition.z));
                hitObjects.Add(item);
            }

            foreach (var item in hitBarrels)
            {
                endPositions.Add(new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, Game.Dangeon.FireTemplate.transform.localPosition.z));
                hitObjects.Add(item);
            }

            foreach (var item in positions)
            {
                endPositions.Add(Room.GetBlockPosition(item, Game.Dangeon.FireTemplate.transform));
                hitObjects.Add(null);
            }

            for (int i = 0; i < endPositions.Count; ++i)
                endPositions[i] = new Vector3(endPositions[i].x, endPositions[i].y, 100);

            // Effect projectiles fly at 500 units per second, with their rotation reset every
            // frame. The default fire template is handled as an arrow: its child is rotated once
            // toward endPosition, it flies at 1000, and its kills count toward the bow
            // achievement.
            bool noRotation = true;
            float flySpeed = 500.0f;
            bool isArrow = false;
            for (int i = 0; i < count; ++i)
            {
                if (fireTemplate == null)
                {
                    AttackEffect fire;
                    if (effectTemplate != null)
                    {
                        fire = DynamicBehaviour.GetInstance(effectTemplate);
                    }
                    else
                    {
                        fire = DynamicBehaviour.GetInstance(Game.Dangeon.FireTemplate);
                        Transform child = fire.transform.GetChild(0).transform;
                        child.localEulerAngles = new Vector3(90, 270, Utils.GetAngle(new Vector2(1, 0), new Vector2(endPosition.x - beginPosition.x, beginPosition.y - endPosition.y)) * 180 / Mathf.PI);
                        noRotation = false;
                        flySpeed = 1000;
                        isArrow = true;
                    }
                    fire.transform.localPosition = beginPosition;
                    fire.transform.SetParent(view.Room.transform, false);
                    fires.Add(fire);
                }
                else
                {
                    // A reused bullet is moved into the room with its world position kept, and its
                    // current position becomes the start point for the flight.
                    fireTemplate.transform.SetParent(view.Room.transform, true);
                    beginPosition = fireTemplate.transform.localPosition;
                    fires.Add(fireTemplate);
                }

                // Travel is measured in the x-y plane only; lens keeps each flight's length and
                // dirs its unit direction.
                Vector3 dir = endPositions[i] - beginPosition;
                dir.z = 0;
                lens.Add(dir.magnitude);
                dir.Normalize();
                dirs.Add(dir);
            }

            beginTime = Time.time;
            while (true)
            {
                // d is the distance every projectile has covered so far. One whose length is
                // reached lands, is ended and set to null, so its hit runs only once. For example,
                // at 500 units per second a 250-unit flight lands after half a second.
                float d = (Time.time - beginTime) * flySpeed;

                bool end = true;
                for (int i = 0; i < fires.Count; i++)
                {
                    if (d >= lens[i])
                    {
                        if (fires[i] != null)
                        {
                            fires[i].transform.localPosition = endPositions[i];
                            fires[i].End();
                            fires[i] = null;
                            if (isCrit && hitObjects[i] != null)
                                view.PlayCrit(hitObjects[i].transform.position);

                            // The hit goes through DoHit with this unit's OnAttack result. A bare
                            // cell has a null hit object, so both the unit and barrel arguments
                            // are null and nothing takes damage.
                            DoHit(hitObjects[i] as Unit, hitObjects[i] as Barrel, OnAttack(hitObjects[i], scrollAction, amuletAction, isCrit), false, isNotDirrectAttack, isArrow, ref nextAttacks);

                            // Player arrows sound hard when any target uses the Sceleton settings
                            // or any barrel was hit, and soft otherwise.
                            if (Model.IsPlayer && isArrow)
                            {
                                HeroSettings heroSettings = Model.UnitSettings as HeroSettings;
                                int action = -1;
                                foreach (var unit in hitUnits)
                                {
                                    if (unit.Model.UnitSettings == Game.Settings.Enemies.Sceleton)
                                        action = 1;
                                }
                                if (hitBarrels.Count > 0)
                                    action = 1;

                                if (action == 1)
                                    heroSettings.HeroSoundEvents.ArrowHard.Play(view);
                                else
                                    heroSettings.HeroSoundEvents.ArrowSoft.Play(view);
                            }
                        }
                    }
                    else
                    {
                        fires[i].transform.localPosition = beginPosition + d * dirs[i];
                        if (noRotation)
                            fires[i].transform.localRotation = Quaternion.identity;
                        end = false;
                    }
                }
                if (end) break;
                yield return null;
            }
        }
        else
        {
            // Melee and effect branch: one slot per target, in the same unit, barrel and cell
            // order. Each slot tracks whether its hit is done, its spawned effect and when its
            // timer started.
            List<DangeonObject> hitObjects = new List<DangeonObject>(count);
            List<bool> isDones = new List<bool>();
            List<AttackEffect> effects = new List<AttackEffect>();
            List<float> beginTimes = new List<float>();
            foreach (var item in hitUnits)
            {
                hitObjects.Add(item);
                isDones.Add(false);
                effects.Add(null);
                beginTimes.Add(0);
            }
            foreach (var item in hitBarrels)
            {
                hitObjects.Add(item);
                isDones.Add(false);
                effects.Add(null);
                beginTimes.Add(0);
            }
            foreach (var item in positions)
            {
                hitObjects.Add(null);
                isDones.Add(false);
                effects.Add(null);
                beginTimes.Add(0);
            }

            // kickTime is the delay from a target's start to its hit. A player rage or crit
            // lengthens it and schedules a one-off damage flash at rageTime. isRageDone and
            // isIdleDone start true, so those extras run only in that case.
            float kickTime = 0.6f / AnimationSpeed;
            float rageTime = 100000;
            bool isRageDone = true;
            bool isIdleDone = true;
            if (Model.IsPlayer)
            {
                kickTime = 0.7f / AnimationSpeed;
                if (IsRage || isCrit)
                {
                    kickTime = 1.7f / AnimationSpeed;
                    rageTime = 0.6f / AnimationSpeed;
                    isRageDone = false;
                    isIdleDone = false;
                }
            }
            // For a direct attack, the length returned by PlayAttack, scaled by AnimationSpeed,
            // replaces the preset kickTime. Indirect attacks hit at once, or after the effect's
            // HitDelay, and never flash.
            if (!isNotDirrectAttack)
            {
                kickTime = view.PlayAttack(false, isCrit) / AnimationSpeed;
                if (Model.IsPlayer)
                {
                    if (Game.Dangeon.Player.Model.HasWeapon())
                        Model.UnitSettings.SoundEvents.Whoosh.Play(view);
                    else
                        (Model.UnitSettings as HeroSettings).HeroSoundEvents.FistWhoosh.Play(view);
                }
                else
                    Model.UnitSettings.SoundEvents.Whoosh.Play(view);
            }
            else
            {
                kickTime = 0;
                rageTime = 100000;
                if (effectTemplate)
                {
                    kickTime = effectTemplate.HitDelay;
                }
            }

            // The first target starts now, and each other target starts after an offset from
            // Utils.Random.NextSingle(0, 1). Subtracting the smallest offset makes the earliest
            // start equal to the current time.
            float minTime = float.MaxValue;
            for (int i = 0; i < beginTimes.Count; ++i)
            {
                if (i == 0)
                    beginTimes[i] = 0;
                else
                    beginTimes[i] = Utils.Random.NextSingle(0, 1);
                minTime = Mathf.Min(beginTimes[i], minTime);
            }
            for (int i = 0; i < beginTimes.Count; ++i)
                beginTimes[i] = beginTimes[i] - minTime + Time.time;

            while (true)
            {
                bool end = true;
                for (int i = 0; i < isDones.Count; i++)
                {
                    // An indirect attack with an effect spawns it once per target when that
                    // target's start time arrives. It then restarts that target's timer, so the
                    // hit waits kickTime from the spawn. IsUnitPosition effects spawn only for the
                    // first slot, at the attacker at depth 900; others spawn on each target at
                    // depth 100.
                    if (effectTemplate != null
                        && isNotDirrectAttack
                        && hitObjects[i] != null
                        && effects[i] == null
                        && beginTimes[i] <= Time.time)
                    {
                        if (effectTemplate.IsUnitPosition)
                        {
                            if (i == 0)
                            {
                                effects[i] = DynamicBehaviour.GetInstance(effectTemplate);
                                effects[i].transform.SetParent(Game.Dangeon.CurrentRoom.transform);
                                effects[i].transform.position = new Vector3(view.transform.position.x, view.transform.position.y, 900);
                                beginTimes[i] = Time.time;
                            }
                        }
                        else
                        {
                            effects[i] = DynamicBehaviour.GetInstance(effectTemplate);
                            effects[i].transform.SetParent(Game.Dangeon.CurrentRoom.transform);
                            effects[i].transform.position = new Vector3(hitObjects[i].transform.position.x, hitObjects[i].transform.position.y, 100);
                            beginTimes[i] = Time.time;
                        }
                    }
                    // isRageDone and isIdleDone are shared by all targets, so the flash and the
                    // after-damage animation play only for the first target whose timer reaches
                    // them.
                    if (Time.time - beginTimes[i] >= rageTime && !isRageDone)
                    {
                        Unit hitUnit = hitObjects[i] as Unit;
                        if (hitUnit != null)
                            hitUnit.PlayDamage(-1, 0);
                        Barrel hitBarrel = hitObjects[i] as Barrel;
                        if (hitBarrel != null)
                            hitBarrel.PlayHit(false);
                        isRageDone = true;
                    }
                    // The target's after-damage animation starts 0.7/AnimationSpeed seconds before
                    // its hit lands.
                    if (Time.time - beginTimes[i] >= kickTime - 0.7f / AnimationSpeed && !isIdleDone)
                    {
                        Unit hitUnit = hitObjects[i] as Unit;
                        if (hitUnit != null)
                            hitUnit.PlayAfterDamage(0.7f);
                        isIdleDone = true;
                    }
                    // Each target's hit is applied once, when its own kickTime has passed. The
                    // loop ends in the first frame in which every slot has passed it.
                    if (Time.time - beginTimes[i] >= kickTime)
                    {
                        if (!isDones[i])
                        {
                            Unit hitUnit = hitObjects[i] as Unit;
                            if (isCrit)
                                view.PlayCrit(hitObjects[i].transform.position);
                            DoHit(hitUnit, hitObjects[i] as Barrel, OnAttack(hitObjects[i], scrollAction, amuletAction, isCrit), false, isNotDirrectAttack, false ,ref nextAttacks);
                            isDones[i] = true;
                            if (effects[i] != null)
                                effects[i].End();
                            if (!isNotDirrectAttack)
                            {
                                // Player hit sounds depend on the target. Action 1 is used when
                                // any target uses the Sceleton settings, and action 2 when any
                                // barrel is hit, which takes priority; otherwise the flesh sound
                                // plays. Armed and unarmed strikes use separate sounds, and armed
                                // ones also play one warning if a sword or bow must be repaired.
                                if (Model.IsPlayer)
                                {
                                    HeroSettings heroSettings = Model.UnitSettings as HeroSettings;
                                    int action = -1;
                                    foreach (var unit in hitUnits)
                                    {
                                        if (unit.Model.UnitSettings == Game.Settings.Enemies.Sceleton)
                                            action = 1;
                                    }
                                    if (hitBarrels.Count > 0)
                                        action = 2;

                                    if (Game.Dangeon.Player.Model.HasWeapon())
                                    {
                                        switch (action)
                                        {
                                            case 1:
                                                heroSettings.HeroSoundEvents.AttackBones.Play(view);
                                                break;
                                            case 2:
                                                heroSettings.HeroSoundEvents.AttackWood.Play(view);
                                                break;
                                            default:
                                                heroSettings.HeroSoundEvents.AttackFlesh.Play(view);
                                                break;
                                        }

                                        foreach (var item in Game.Model.CurrentHero.HeroItems)
                                        {
                                            if (item.ItemSettings == Game.Settings.Items.Sword || item.ItemSettings == Game.Settings.Items.Bow)
                                            {
                                                if (item.MustRepair)
                                                {
                                                    heroSettings.HeroSoundEvents.WeaponNearBreak.Play(view);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        switch (action)
                                        {
                                            case 1:
                                                heroSettings.HeroSoundEvents.AttackFistBones.Play(view);
                                                break;
                                            case 2:
                                                heroSettings.HeroSoundEvents.AttackFistWood.Play(view);
                                                break;
                                            default:
                                                heroSettings.HeroSoundEvents.AttackFistFlesh.Play(view);
                                                break;
                                        }
                                    }
                                }
                                else
                                    Model.UnitSettings.SoundEvents.Attack.Play(view);
                            }
                        }
                    }
                    else
                        end = false;
                }
                if (end) break;
                yield return null;
            }
        }

        // Waits for the attacker's own attack and scroll animations before settling the aftermath.
        while (view.IsAttackPlaying || view.IsScrollPlaying)
            yield return null;

        // Stored retribution or thunder is dealt back to this unit by the first remaining target,
        // through that target's DoHit with isRetribution set. The larger value wins and a tie goes
        // to thunder, which also shows a lightning effect at this unit. Both values are then
        // cleared.
        if ((retributionValue + thunderValue) > 0)
        {
            foreach (var item in hitUnits)
            {
                if (retributionValue > thunderValue)
                {
                    view.ShowFlowMessage("-" + retributionValue + " " + Strings.Items_Skills_Retribution.FlowMessage);
                    item.Controller.DoHit(view, null, new AttackAttributes(retributionValue, 0), true, isNotDirrectAttack,false, ref nextAttacks);
                }
                else
                {
                    view.ShowFlowMessage("-" + thunderValue + " " + Strings.Items_Skills_Storm.FlowMessage);
                    item.Controller.DoHit(view, null, new AttackAttributes(thunderValue, 0), true, isNotDirrectAttack,false, ref nextAttacks);

                    AttackEffect effect = DynamicBehaviour.GetInstance(Game.Dangeon.AttackEffects.Lightning);
                    effect.transform.SetParent(Game.Dangeon.CurrentRoom.transform);
                    effect.transform.position = new Vector3(view.transform.position.x, view.transform.position.y, 100);
                    effect.End();
                }
                break;
            }
            retributionValue = 0;
            thunderValue = 0;
            while (view.IsHitPlaying || view.IsDeathPlaying)
                yield return null;
        }

        // Keeps polling while any target that is still busy plays a hit or death animation, and
        // clears isBusy on every other target it meets.
        while (true)
        {
            bool end = true;
            foreach (var item in hitUnits)
            {
                if (item.Controller.isBusy && (item.IsHitPlaying || item.IsDeathPlaying))
                    end = false;
                else
                    item.Controller.isBusy = false;
            }
            if (end)
                break;
            view.PlayIdle();
            yield return null;
        }

        if (simulateEventIndex >= unitEvents.Count)
            view.PlayIdle();
        isBusy = false;

        // For the player, waits until every enemy in the room has a controller, then plays the
        // victory check if any unit was targeted.
        if (Model.IsPlayer)
        {
            Game.Dangeon.Player.Controller.ResetAction();
            while (true)
            {
                bool isInitialized = true;
                foreach (var enemy in Game.Dangeon.CurrentRoom.Enemies)
                {
                    if (enemy.Controller == null)
                    {
                        isInitialized = false;
                        break;
                    }
                }
                if (isInitialized)
                    break;
                yield return null;
            }
            if (hitUnits.Count > 0)
                CheckVictory();
        }

        // Chained attacks collected by DoHit play one after another. Each is an indirect attack
        // from the stored attacker on its stored units, with its effect.
        if (nextAttacks != null)
            foreach (var item in nextAttacks)
                yield return item.AttackUnit.Controller.DoAttack(item.HitUnits, new List<Barrel>(), new List<Point>(), null, null, null, item.EffectTemplate);
    }

    /// <summary>
    /// Plays a bottle or scroll use that does not move the unit. It waits for isBusy and any
    /// earlier matching animation, starts the animation, pauses half a second, runs turnAction, and
    /// waits for the animation to end before releasing.
    /// </summary>
    private IEnumerator DoSkipTurn(bool isBottle, Func<IEnumerator> turnAction)
    {
        while (isBusy)
            yield return null;
        isBusy = true;

        if (isBottle)
        {
            while (view.IsBottlePlaying)
                yield return null;
            view.PlayBottle();
        }
        else
        {
            while (view.IsScrollPlaying)
                yield return null;
            view.PlayScroll();
        }

        float time = Time.time;
        while (Time.time - time <= 0.5f)
            yield return null;

        // The player's pending action is reset before turnAction runs, not after it.
        if (Model.IsPlayer)
            Game.Dangeon.Player.Controller.ResetAction();

        yield return turnAction();

        if (isBottle)
        {
            while (view.IsBottlePlaying)
                yield return null;
        }
        else
        {
            while (view.IsScrollPlaying)
                yield return null;
        }

        isBusy = false;
    }

    /// <summary>
    /// Targets for the two amulet skills: Banishment strikes every living non-NPC enemy, and
    /// Element strikes one such enemy picked by Utils.Random. With no targets nothing happens, and
    /// any other settings throw.
    /// </summary>
    private IEnumerator DoAmulet(SkillSettings amuletSettings)
    {
        if (amuletSettings == Game.Settings.SkillsAmulet.Banishment)
        {
            List<Unit> units = new List<Unit>();
            foreach (var item in Game.Dangeon.CurrentRoom.Enemies)
                if (!item.Model.IsDead && !item.Model.IsNpc)
                    units.Add(item);
            if (units.Count > 0)
            {
                Game.Dangeon.Player.ShowFlowMessage(string.Format(Strings.FlowMessages.Amulet, amuletSettings.Name.ToString()));
                yield return DoAttack(units, new List<Barrel>(), new List<Point>(), null, null, amuletSettings, null);
            }
        }
        else if (amuletSettings == Game.Settings.SkillsAmulet.Element)
        {
            List<Unit> units = new List<Unit>();
            foreach (var item in Game.Dangeon.CurrentRoom.Enemies)
                if (!item.Model.IsDead && !item.Model.IsNpc)
                    units.Add(item);

            if (units.Count > 0)
            {
                Game.Dangeon.Player.ShowFlowMessage(string.Format(Strings.FlowMessages.Amulet, amuletSettings.Name.ToString()));
                units = new List<Unit>
                {
                    units[Utils.Random.Next(0, units.Count)]
                };
                yield return DoAttack(units, new List<Barrel>(), new List<Point>(), null, null, amuletSettings, null);
            }
        }
        else
            throw new Exception();
    }

    /// <summary>
    /// Leaving through an exit door: the player turns toward it, waits for the enemies, then hands
    /// over to the dungeon controller's room change.
    /// </summary>
    private IEnumerator DoGoRoom(DoorModel door)
    {
        yield return Game.Dangeon.Player.Controller.DoTurn(Room.GetBlockPosition(door.Position, view.transform));
        yield return Game.Dangeon.CurrentRoom.Controller.WaitEnemies();
        yield return Game.Dangeon.Controller.DoGoRoom(door);
    }

    /// <summary>
    /// Plays the victory animation when every non-NPC enemy is dead and not immortal. A dead
    /// immortal enemy blocks it, since Die sets such units up to rise.
    /// </summary>
    private void CheckVictory()
    {
        bool ok = true;
        foreach (var item in Game.Dangeon.CurrentRoom.Enemies)
        {
            if (!item.Model.IsDead || item.Model.IsImmortal)
            {
                if (!item.Model.IsNpc)
                    ok = false;
            }
        }
        if (ok)
        {
            view.PlayVictory();
        }
    }

    /// <summary>
    /// Adds to the damage this unit takes back at the end of its next DoAttack; calls add up until
    /// then.
    /// </summary>
    public void Retribution(int attack)
    {
        retributionValue += attack;
    }

    /// <summary>
    /// Adds to the thunder damage this unit takes back at the end of its next DoAttack; it is
    /// compared with the stored retribution there.
    /// </summary>
    public void Thunder(int attack)
    {
        thunderValue += attack;
    }

    /// <summary>
    /// Resets this unit's queue and status when it dies, and counts the death. An immortal unit
    /// gets a rebirth countdown of one more than Utils.Random.Next(2, 5) and is knocked out one
    /// turn beyond it. It also leaves a skull on its cell, reusing one already there. A mortal unit
    /// reveals the items on its cell instead.
    /// </summary>
    private void Die()
    {
        // Clearing the queue and both cursors drops any planned steps, so a unit killed mid-plan
        // does nothing further this turn.
        unitEvents.Clear();
        doEventIndex = 0;
        simulateEventIndex = 0;
        Model.FreezeTurns = 0;
        Model.KnockoutTurns = 0;
        Model.DeathCount++;

        if (Model.IsImmortal)
        {
            Model.TurnsToReborn = Utils.Random.Next(2, 5) + 1;
            Model.KnockoutTurns = Model.TurnsToReborn + 1;

            SkullModel skullModel = null;
            foreach (var redactorObject in Game.Dangeon.CurrentRoom.Model.Skulls)
            {
                if (redactorObject.Position == Model.Position)
                {
                    skullModel = redactorObject;
                    break;
                }
            }

            if (skullModel == null)
            {
                skullModel = Game.Dangeon.CurrentRoom.Model.AddSkull(Model.Position);
                Game.Dangeon.CurrentRoom.AddSkull(skullModel, false);
            }
            else
            {
                skullModel.IsExists = true;
                skullModel.IsVisible = true;
            }
        }
        else
        {
            ShowItems();
        }
    }

    /// <summary>
    /// Next node index on the graph's route between two cells, or null when either cell is not a
    /// node; otherwise whatever GetNextWay returns.
    /// </summary>
    private int? GetWay(Graph g, Point from, Point to)
    {
        int? result = null;

        int? fromIndex = g.IndexOf(from);
        int? toIndex = g.IndexOf(to);
        if (fromIndex != null && toIndex != null)
            result = g.GetNextWay(fromIndex.Value, toIndex.Value);

        return result;
    }

    /// <summary>
    /// Same as GetWay, starting from this unit's current cell.
    /// </summary>
    private int? GetWayTo(Graph g, Point point)
    {
        int? result = null;

        int? fromIndex = g.IndexOf(Model.Position);
        int? toIndex = g.IndexOf(point);
        if (fromIndex != null && toIndex != null)
            result = g.GetNextWay(fromIndex.Value, toIndex.Value);

        return result;
    }

    /// <summary>
    /// Wander step used when the player cannot be reached. WayPoint is dropped once reached and
    /// followed while a route to it exists. Otherwise the reachable node with the greatest distance
    /// from the unit's node becomes WayPoint (the first such node on ties), and the route goes
    /// there.
    /// </summary>
    private int? GetAnyWay(Graph g)
    {
        int? result = null;
        if (WayPoint == Model.Position) WayPoint = null;
        if (WayPoint != null) result = GetWay(g, Model.Position, WayPoint.Value);
        if (result == null)
        {
            int? index = g.IndexOf(Model.Position);
            if (index != null)
            {
                int d = -1;
                for (int i = 0; i < g.Count; ++i)
                {
                    if (i == index && index != null)
                        continue;
                    int? distance = g.GetDistance(index.Value, i);
                    if (distance != null)
                    {
                        if (distance != null && distance > d)
                        {
                            d = distance.Value;
                            WayPoint = g[i];
                        }
                    }
                }
                if (WayPoint != null) result = GetWay(g, Model.Position, WayPoint.Value);
            }
        }
        return result;
    }

    /// <summary>
    /// Builds the movement graph for one jump length, step. The edge function returns null for no
    /// edge, or else a weight. a is the Manhattan length of the edge, and b is the Manhattan
    /// distance from its nearer end to the player, so b is 0 when the edge touches the player's
    /// cell.
    /// </summary>
    private Graph GetGraph(Point from, int step)
    {
        return new Graph(Game.Dangeon.CurrentRoom.Model,
            Model, (p1, p2) =>
            {
                if (p1 != p2)
                {
                    int a = Math.Abs(p1.x - p2.x) + Math.Abs(p1.y - p2.y);
                    int b = Mathf.Min(Mathf.Abs(p1.x - Game.Dangeon.Player.Model.Position.x) + Mathf.Abs(p1.y - Game.Dangeon.Player.Model.Position.y),
                        Mathf.Abs(p2.x - Game.Dangeon.Player.Model.Position.x) + Mathf.Abs(p2.y - Game.Dangeon.Player.Model.Position.y));
                    // A firing unit with line of sight may link straight to the player's cell as
                    // if the edge had length 1.
                    if (Model.IsFire && b == 0 && Game.Dangeon.CurrentRoom.Model.IsLineOfSight(p1, p2))
                    {
                        //Вычисляем, увеличивая кол-во переходов
                        a = 1;
                    }
                    // Any longer edge onto the player's cell is rejected, so a route can reach the
                    // player only from an adjacent cell, or by line of sight for firing units.
                    if (a > 1 && b == 0)
                        return null;
                    // An edge is kept when its length equals step, or is shorter while one end is
                    // within one cell of the player. This lets a multi-step unit stop short beside
                    // the player.
                    if (a == step || (a < step && b <= 1))
                    {
                        // The weight adds a penalty based on the far end's position relative to
                        // the player. Example with step 1 from (2,2) to (3,2) and the player at
                        // (5,2): a is 1. A firing unit adds min(2,0)=0 for weight 1, while a melee
                        // unit adds max(2,0)=2 for weight 3.
                        if (Model.IsFire)
                        {
                            //Что бы стрелки могли догонять игрока
                            a += Math.Min(Math.Abs(Game.Dangeon.Model.Player.Position.x - p2.x), Math.Abs(Game.Dangeon.Model.Player.Position.y - p2.y));
                        }
                        else
                        {
                            //Что бы враги не прижимались к игроку
                            a += Math.Max(Math.Abs(Game.Dangeon.Model.Player.Position.x - p2.x), Math.Abs(Game.Dangeon.Model.Player.Position.y - p2.y));
                        }
                        return a;
                    }
                }
                return null;
            });
    }

    /// <summary>
    /// Finds the next cell for this unit. Teleporters try jump lengths from min(StepsPerTurn,
    /// turns) down to 1, and others try only length 1. The first graph with a route to the player
    /// wins and clears WayPoint; if none has one, the same lengths are tried with GetAnyWay.
    /// Returns null when every try fails.
    /// </summary>
    private Point? GetNextTurn(Point from, int turns)
    {
        int steps = 1;
        if (Model.IsTeleporter)
            steps = Model.StepsPerTurn;
        if (steps > turns)
            steps = turns;
        var graphs = new Graph[steps];

        Point? pos = null;
        for (int i = steps; i >= 1; --i)
        {
            graphs[i - 1] = GetGraph(from, i);
            int? index = GetWay(graphs[i - 1], from, Game.Dangeon.Model.Player.Position);
            if (index != null)
            {
                pos = graphs[i - 1][index.Value];
                break;
            }
        }
        if (pos != null)
            WayPoint = null;
        else
        {
            for (int i = steps; i >= 1; --i)
            {
                if (graphs[i - 1] == null)
                    graphs[i - 1] = GetGraph(from, i);
                int? index = GetAnyWay(graphs[i - 1]);
                if (index != null)
                {
                    pos = graphs[i - 1][index.Value];
                    break;
                }
            }
        }

        return pos;
    }

    /// <summary>
    /// Writes the destination into the room model at planning time, so planning that runs afterward
    /// sees this unit on its new cell, then queues the move.
    /// </summary>
    private void AddMoveEvent(Point beginPosition, Point endPosition, bool fast, bool teleport)
    {
        Game.Dangeon.CurrentRoom.Model.MoveObject(Model, endPosition);
        unitEvents.Add(UnitEvent.Move(beginPosition, endPosition, fast, teleport));
    }

    /// <summary>
    /// Plans one step of this enemy for turnIndex and appends it to the queue. Pass first on the
    /// first step of a turn. finish asks for a Skip instead of a retry when no step can be placed.
    /// NPCs plan nothing.
    /// </summary>
    public void CalcEnemyLogic(int turnIndex, bool first, bool finish)
    {
        IsNeedCalculate = false;

        if (Model.IsNpc)
            return;

        if (first)
            turns = Model.StepsPerTurn;

        if (turns <= 0)
            return;

        turns--;

        // A dead unit ends its turn. If it is immortal and its rebirth is due, it queues Rise only
        // when its cell is free and the player is not orthogonally adjacent. When blocked it asks
        // to be recalculated or, on finish, skips. Before rebirth is due it skips. With a Rise
        // already queued, it falls through to the checks below.
        if (Model.IsDead)
        {
            turns = 0;

            if (Model.IsImmortal)
            {
                if (Model.TurnsToReborn - turnIndex <= 0)
                {
                    if (!Model.IsRise)
                    {
                        bool ok = !Game.Dangeon.CurrentRoom.Model.CheckCollision(Model, Model.Position,false);
                        if (ok)
                        {
                            Point v = Model.Position - Game.Dangeon.Player.Model.Position;
                            if (Mathf.Abs(v.x) + Mathf.Abs(v.y) == 1)
                                ok = false;
                        }
                        if (ok)
                        {
                            unitEvents.Add(UnitEvent.Rise());
                            Model.IsRise = true;
                        }
                        else if (finish)
                        {
                            unitEvents.Add(UnitEvent.Skip());
                        }
                        else
                            IsNeedCalculate = true;
                        return;
                    }
                }
                else
                {
                    unitEvents.Add(UnitEvent.Skip());
                    return;
                }
            }
            else
                return;
        }

        // A knocked-out or frozen unit skips its whole turn while its combined counters exceed
        // turnIndex; for example FreezeTurns 2 at turnIndex 1 leaves 1, so it skips.
        if (Model.KnockoutTurns + Model.FreezeTurns - turnIndex > 0)
        {
            unitEvents.Add(UnitEvent.Skip());
            turns = 0;
            return;
        }

        // turns was already reduced by one for this call, so turns + 1 is the number of steps this
        // call may still use.
        Point? next = GetNextTurn(Model.Position, turns + 1);

        if (next != null)
        {
            // Melee units attack when the next cell is the player's. Firing units attack whenever
            // they can see the player, whatever cell the route picked.
            bool isAttack = next.Value == Game.Dangeon.Model.Player.Position;
            if (Model.IsFire)
                isAttack = Game.Dangeon.CurrentRoom.Model.IsLineOfSight(Model.Position, Game.Dangeon.Model.Player.Position);
            if (isAttack)
            {
                unitEvents.Add(UnitEvent.Attack(Game.Dangeon.Player.Model.Position));
            }
            else
            {
                // A jump longer than one cell takes its extra length from the remaining steps; for
                // example a 3-cell teleport takes 2 more.
                turns -= Mathf.Abs(Model.Position.x - next.Value.x) + Mathf.Abs(Model.Position.y - next.Value.y) - 1;

                // A teleporter's later steps in the same turn replace the last Move event with one
                // longer jump from its original start, unless the new cell is that start. The
                // teleport flag is set when the total distance exceeds one cell.
                if (Model.IsTeleporter)
                {
                    if (!first && unitEvents.Count > 0)
                    {
                        if (unitEvents[unitEvents.Count - 1].Type == UnitEventType.Move)
                        {
                            if (next.Value != unitEvents[unitEvents.Count - 1].BeginPosition)
                            {
                                Game.Dangeon.CurrentRoom.Model.MoveObject(Model, next.Value);
                                unitEvents[unitEvents.Count - 1] = UnitEvent.Move(
                                    unitEvents[unitEvents.Count - 1].BeginPosition,
                                    next.Value,
                                    unitEvents[unitEvents.Count - 1].IsFast,
                                    Model.IsTeleporter &&
                                    Mathf.Abs(unitEvents[unitEvents.Count - 1].BeginPosition.x - next.Value.x) +
                                    Mathf.Abs(unitEvents[unitEvents.Count - 1].BeginPosition.y - next.Value.y) > 1);
                            }
                            else
                                AddMoveEvent(Model.Position, next.Value, false, Model.IsTeleporter &&
                                    Mathf.Abs(Model.Position.x - next.Value.x) +
                                    Mathf.Abs(Model.Position.y - next.Value.y) > 1);
                        }
                        else
                            AddMoveEvent(Model.Position, next.Value, false, Model.IsTeleporter &&
                                Mathf.Abs(Model.Position.x - next.Value.x) +
                                Mathf.Abs(Model.Position.y - next.Value.y) > 1);
                    }
                    else
                        AddMoveEvent(Model.Position, next.Value, false, Model.IsTeleporter &&
                            Mathf.Abs(Model.Position.x - next.Value.x) +
                            Mathf.Abs(Model.Position.y - next.Value.y) > 1);
                }
                else
                {
                    AddMoveEvent(Model.Position, next.Value, false, false);
                }
            }
        }

        // No step found: on finish the turn is filled with Skip; otherwise the step is given back
        // and IsNeedCalculate asks for another call.
        if (next == null)
        {
            if (finish)
            {
                unitEvents.Add(UnitEvent.Skip());
            }
            else
            {
                turns++;
                IsNeedCalculate = true;
            }
        }
    }

    /// <summary>
    /// Plans the player's walk along path, where path[0] is the current cell. Each step is followed
    /// by CalcPlayerLogic, which plans the enemies' reply and may stop the walk. The last step can
    /// become an attack or a door use instead of a move.
    /// </summary>
    public void CalcGoLogic(List<Point> path, bool fast, bool teleport)
    {
        // Enemy positions are saved because planning the enemies' replies moves them in the room
        // model; they are put back at the end.
        List<Point> enemiesPos = new List<Point>();
        for (int j = 0; j < Game.Dangeon.CurrentRoom.Model.Enemies.Count; ++j)
        {
            enemiesPos.Add(Game.Dangeon.CurrentRoom.Model.Enemies[j].Position);
        }
        int oldCount = unitEvents.Count;

        for (int i = 1; i < path.Count; ++i)
        {
            bool canCheckRise = true;
            bool calcTurn = true;

            // Final cell: an attack position becomes an Attack event, and a door becomes a Door
            // event. For an exit door the player moves onto it and waits for the enemies first.
            // Any other cell is a normal move.
            if (i == path.Count - 1)
            {
                calcTurn = false;
                if (Game.Dangeon.Player.Controller.IsAttackPosition(path[i]))
                {
                    unitEvents.Add(UnitEvent.Attack(path[i]));
                }
                else
                {
                    DoorModel door = Game.Dangeon.CurrentRoom.Controller.GetDoor(path[i]);
                    if (door != null)
                    {
                        canCheckRise = false;
                        if (door.Type == DoorType.Exit)
                        {
                            AddMoveEvent(path[i - 1], path[i], fast, teleport);
                            unitEvents.Add(UnitEvent.WaitEnemies());
                        }
                        unitEvents.Add(UnitEvent.Door(door));
                    }
                    else
                    {
                        AddMoveEvent(path[i - 1], path[i], fast, teleport);
                    }
                }
            }
            else
                AddMoveEvent(path[i - 1], path[i], fast, teleport);

            // Arguments go by position. canCheckRise fills CalcPlayerLogic's calcTurn, so door
            // steps plan no enemy turn, and calcTurn fills doHistory, so the final step records no
            // history. A false result ends planning early.
            if (!CalcPlayerLogic(path, i, fast, canCheckRise, true, calcTurn))
                break;
        }

        // Player events are not stepped through DoLogic, so every event added here is marked
        // simulated at once, which lets Update play it.
        for (int j = oldCount; j < unitEvents.Count; ++j)
        {
            ++simulateEventIndex;
        }
        // Puts each enemy back on the cell saved above, in the same order.
        for (int j = 0; j < Game.Dangeon.CurrentRoom.Model.Enemies.Count; ++j)
        {
            Game.Dangeon.CurrentRoom.Model.MoveObject(Game.Dangeon.CurrentRoom.Model.Enemies[j], enemiesPos[j]);
        }
    }

    /// <summary>
    /// Queues a player attack with explicit targets, followed by the enemy turn and room turn
    /// through CalcPlayerLogic, and marks every new event simulated.
    /// </summary>
    public void CalcAttackLogic(List<Unit> hitUnits, List<Barrel> hitBarrels, List<Point> positions,
        ScrollSettings scrollSettings, ScrollAction scrollAction, SkillSettings amuletSettings)
    {
        int oldCount = unitEvents.Count;
        unitEvents.Add(UnitEvent.Attack(hitUnits, hitBarrels, positions, scrollSettings, scrollAction, amuletSettings));

        CalcPlayerLogic(null, 1, false, true, true, false);
        for (int j = oldCount; j < unitEvents.Count; ++j)
        {
            ++simulateEventIndex;
        }
    }

    /// <summary>
    /// Queues a bottle or scroll use. doTurn decides whether the enemies' turn is planned and the
    /// room turn is played after it.
    /// </summary>
    public void CalcSkipTurnLogic(bool isBottle, bool doTurn, Func<IEnumerator> turnAction)
    {
        int oldCount = unitEvents.Count;
        unitEvents.Add(UnitEvent.SkipTurn(isBottle, turnAction));

        CalcPlayerLogic(null, 1, false, doTurn, doTurn, false);
        for (int j = oldCount; j < unitEvents.Count; ++j)
        {
            ++simulateEventIndex;
        }
    }

    // turnIndex - сколько шагов сделано
    private bool CalcPlayerLogic(List<Point> path, int turnIndex, bool fast, bool calcTurn, bool doTurn, bool doHistory)
    {
        // Runs after each player step: fires amulet skills that are due, asks the quest system
        // whether the player must stop, and plans or queues the enemies' turn. Returns false when
        // the caller should stop planning further steps.
        bool ok = false;
        if (!fast)
        {
            // An amulet skill is due when TurnsOnHero + turnIndex is a multiple of its Turns; for
            // example, 7 turns on the hero at step 3 with Turns 5 gives 10, so it fires. Fast
            // moves never fire amulets.
            foreach (var item in Game.Model.CurrentHero.HeroItems)
            {
                if (item.ItemSettings == Game.Settings.Items.Amulet)
                {
                    if ((item.TurnsOnHero + turnIndex) % item.Turns == 0)
                    {
                        if (item.SkillSettings == Game.Settings.SkillsAmulet.Banishment || item.SkillSettings == Game.Settings.SkillsAmulet.Element)
                        {
                            ok = true;
                            unitEvents.Add(UnitEvent.WaitEnemies());
                            unitEvents.Add(UnitEvent.Amulet(item.SkillSettings));
                        }
                    }
                }
            }
        }

        bool needExit = false;
        GoalEvent ev;
        // A quest goal that reacts to the test move event marks the walk to stop after this step.
        ev = GoalEvent.TestPlayerMove();
        Game.QuestSystem.DoGoalEvent(ev);
        if (ev.Result != 0)
        {
            needExit = true;
        }

        // When an amulet fired on a path, the enemies' turn is queued as events rather than
        // planned now. The rest of the path, starting at the current cell, goes into a CalcLogic
        // event, so planning resumes after the amulet plays. Planning stops here.
        if (ok && path != null)
        {
            if (calcTurn)
                unitEvents.Add(UnitEvent.CalcTurn(1));
            if (doTurn)
                unitEvents.Add(UnitEvent.DoTurn());
            if (doHistory)
                unitEvents.Add(UnitEvent.DoHistory());
            unitEvents.Add(UnitEvent.WaitEnemies());

            if (!needExit)
            {
                List<Point> list = new List<Point>();
                for (int i = turnIndex; i < path.Count; ++i)
                {
                    list.Add(path[i]);
                }
                unitEvents.Add(UnitEvent.CalcLogic(list, fast));
            }

            return false;
        }
        else
        {
            // After a move, the room turn and history run from DoGo through the event's flags, and
            // the enemies' turn is planned now with the room controller's CalcTurn.
            if (unitEvents[unitEvents.Count - 1].Type == UnitEventType.Move)
            {
                if (doTurn)
                    unitEvents[unitEvents.Count - 1].DoTurnFlag = doTurn;
                if (doHistory)
                    unitEvents[unitEvents.Count - 1].DoHistoryFlag = doHistory;
                if (calcTurn)
                {
                    Game.Dangeon.CurrentRoom.Controller.CalcTurn(turnIndex);
                    if (path != null)
                    {
                        // Mid-path, a Rise queued by any enemy stops the walk after this step.
                        if (turnIndex < path.Count - 1)
                        {
                            if (!needExit)
                            {
                                foreach (var enemy in Game.Dangeon.CurrentRoom.Enemies)
                                {
                                    foreach (var ue in enemy.Controller.unitEvents)
                                    {
                                        if (ue.Type == UnitEventType.Rise)
                                        {
                                            needExit = true;
                                            break;
                                        }
                                    }
                                    if (needExit)
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // After any other event, the three steps are queued as their own events and run in
                // order.
                if (calcTurn)
                    unitEvents.Add(UnitEvent.CalcTurn(1));
                if (doTurn)
                    unitEvents.Add(UnitEvent.DoTurn());
                if (doHistory)
                    unitEvents.Add(UnitEvent.DoHistory());
            }
        }

        return !needExit;
    }

    /// <summary>
    /// Simulates this unit's next unsimulated event and advances simulateEventIndex so Update can
    /// play it. It also ticks status counters once: freeze first, knockout only when not frozen,
    /// and rebirth. A move adds its extra length to turnIndex.
    /// </summary>
    public void DoLogic(ref int turnIndex)
    {
        if (simulateEventIndex >= unitEvents.Count)
            return;

        if (Model.FreezeTurns > 0)
            --Model.FreezeTurns;
        else if (Model.KnockoutTurns > 0)
            --Model.KnockoutTurns;

        if (Model.TurnsToReborn > 0)
            --Model.TurnsToReborn;

        switch (unitEvents[simulateEventIndex].Type)
        {
            case UnitEventType.Move:
                {
                    UnitEvent d = unitEvents[simulateEventIndex];
                    Game.Dangeon.CurrentRoom.Model.MoveObject(Model, d.EndPosition);
                    // Example: a jump from (1,1) to (3,2) has length 3 and adds 2.
                    turnIndex += Mathf.Abs(d.BeginPosition.x - d.EndPosition.x) + Mathf.Abs(d.BeginPosition.y - d.EndPosition.y) - 1;
                    break;
                }
            case UnitEventType.Rise:
                // Rise health is CeilToInt of base health plus the dungeon's complexity, halved
                // with integer division; base 9 with complexity 2 gives 11 / 2 = 5. Game
                // complexity 1 then takes 80% floored with a minimum of 1 (4), and complexity 3
                // takes 120% rounded up (6).
                Model.Health = Mathf.CeilToInt((Model.UnitSettings.Health + Game.Dangeon.Model.Complexity)) / 2;
                if (Game.Model.Complexity == 1)
                    Model.Health = Mathf.Max(1, Mathf.FloorToInt(Model.Health * 0.8f));
                else if (Game.Model.Complexity == 3)
                    Model.Health = Mathf.CeilToInt(Model.Health * 1.2f);
                Model.IsRise = false;

                // The skull on the cell is removed unless a dead immortal non-player object is
                // still listed there.
                bool ok = true;
                foreach (var unit in Game.Dangeon.CurrentRoom.Model[Model.Position])
                {
                    if (!unit.IsPlayer && unit.IsDead && ((UnitModel)unit).IsImmortal)
                    {
                        ok = false;
                        break;
                    }
                }
                if (ok)
                {
                    foreach (var skull in Game.Dangeon.CurrentRoom.Model.Skulls)
                    {
                        if (skull.Position == Model.Position)
                        {
                            skull.IsExists = false;
                            break;
                        }
                    }
                }
                break;
        }

        ++simulateEventIndex;
    }

    /// <summary>
    /// Plays queued events in order while no coroutine runs, no level animation plays and no dialog
    /// is open. An event is played only after simulation has passed it.
    /// </summary>
    public override void Update()
    {
        base.Update();

        while (doEventIndex < unitEvents.Count && !HasCoroutines && !Game.Dangeon.Controller.IsLevelPlaying && (Dialog.OpenDialogs.Count == 0))
        {
            UnitEvent d = unitEvents[doEventIndex];
            if (doEventIndex < simulateEventIndex)
            {
                switch (d.Type)
                {
                    case UnitEventType.Move:
                        {
                            // Consecutive Move events are merged into one DoGo path starting at
                            // the first move's begin cell; the first event's fast and teleport
                            // flags apply to the whole path.
                            List<GoPoint> path = new List<GoPoint> { new GoPoint(unitEvents[doEventIndex].BeginPosition, false, false) };

                            while (doEventIndex < unitEvents.Count && doEventIndex < simulateEventIndex && unitEvents[doEventIndex].Type == UnitEventType.Move)
                            {
                                path.Add(new GoPoint(unitEvents[doEventIndex].EndPosition, unitEvents[doEventIndex].DoTurnFlag, unitEvents[doEventIndex].DoHistoryFlag));
                                ++doEventIndex;
                            }

                            StartCoroutine(DoGo(path, d.IsFast, d.IsTeleport));
                            break;
                        }
                    // Enemies always strike the player with a plain attack; only the player's
                    // attacks carry targets or settings.
                    case UnitEventType.Attack:
                        {
                            ++doEventIndex;

                            if (Model.IsPlayer)
                            {
                                ScrollSettings settings = null;
                                ScrollAction action = null;
                                SkillSettings amuletSettings = null;
                                List<Unit> units = null;
                                List<Barrel> barrels = null;
                                List<Point> positions = null;

                                // An event built from a cell alone is resolved at play time: the
                                // enemy there, else a barrel, else the bare cell. Missing lists
                                // become empty ones for DoAttack.
                                if (d.Units == null)
                                {
                                    Unit hitUnit = Game.Dangeon.CurrentRoom.GetEnemy(d.EndPosition);
                                    if (hitUnit != null)
                                        units = new List<Unit> { hitUnit };
                                    else
                                    {
                                        Barrel hitBarrel = Game.Dangeon.CurrentRoom.GetBarrel(d.EndPosition);
                                        if (hitBarrel != null)
                                            barrels = new List<Barrel> { hitBarrel };
                                        else
                                            positions = new List<Point> { d.EndPosition };
                                    }
                                }
                                else
                                {
                                    units = d.Units;
                                    barrels = d.Barrels;
                                    positions = d.Positions;
                                    settings = d.ScrollSettings;
                                    action = d.ScrollAction;
                                    amuletSettings = d.AmuletSettings;
                                }
                                if (units == null)
                                    units = new List<Unit>();
                                if (barrels == null)
                                    barrels = new List<Barrel>();
                                if (positions == null)
                                    positions = new List<Point>();
                                StartCoroutine(DoAttack(units,
                                    barrels, positions, settings, action, amuletSettings, null));
                            }
                            else
                                StartCoroutine(DoAttack(new List<Unit> { Game.Dangeon.Player }, new List<Barrel>(), new List<Point>(), null, null, null, null));
                            break;
                        }
                    case UnitEventType.SkipTurn:
                        {
                            ++doEventIndex;

                            StartCoroutine(DoSkipTurn(d.IsBottle, d.Action));
                            break;
                        }
                    case UnitEventType.Amulet:
                        {
                            ++doEventIndex;
                            StartCoroutine(DoAmulet(d.AmuletSettings));
                            break;
                        }
                    case UnitEventType.CalcLogic:
                        {
                            ++doEventIndex;
                            CalcGoLogic(d.Path, d.IsFast, false);
                            break;
                        }
                    case UnitEventType.DoTurn:
                        {
                            ++doEventIndex;
                            Game.Dangeon.CurrentRoom.Controller.DoTurn(true);
                            break;
                        }
                    case UnitEventType.DoHistory:
                        {
                            ++doEventIndex;
                            Game.Dangeon.Controller.DoHistory();
                            break;
                        }
                    case UnitEventType.CalcTurn:
                        {
                            ++doEventIndex;
                            Game.Dangeon.CurrentRoom.Controller.CalcTurn(d.TurnIndex);
                            break;
                        }
                    case UnitEventType.WaitEnemies:
                        {
                            ++doEventIndex;
                            StartCoroutine(Game.Dangeon.CurrentRoom.Controller.WaitEnemies());
                            break;
                        }
                    case UnitEventType.Door:
                        {
                            ++doEventIndex;
                            // A door that is neither open nor used takes the first key; with no
                            // keys a message shows and nothing else happens. An opened door adds
                            // one room to the hero statistics, and any door but the exit (whose
                            // stairs end the level) starts the room change.
                            bool ok = d.DoorModel.IsOpen || d.DoorModel.IsUsed;
                            if (!ok)
                            {
                                if (Game.Model.CurrentHero.Keys.Count == 0)
                                {
                                    Game.GUI.Message.ShowMessage(Strings.Messages.NoKeys, 0);
                                }
                                else
                                {
                                    Game.Model.CurrentHero.Keys.RemoveAt(0);
                                    d.DoorModel.IsOpen = true;
                                    ok = true;
                                }
                            }
                            if (ok)
                            {
                                ++Game.Model.CurrentHero.CurrentStatistics.Rooms;
                                if (d.DoorModel.Type != DoorType.Exit)
                                    StartCoroutine(DoGoRoom(d.DoorModel));
                            }
                            break;
                        }
                    case UnitEventType.Rise:
                        {
                            ++doEventIndex;
                            view.PlayRise();
                            break;
                        }
                    case UnitEventType.Skip:
                        {
                            ++doEventIndex;
                            break;
                        }
                }
            }
            else
                break;
        }

        // Once every event has been simulated and played, both cursors reset and the queue
        // empties, ready for the next turn.
        if (doEventIndex == simulateEventIndex && doEventIndex == unitEvents.Count && unitEvents.Count != 0)
        {
            doEventIndex = simulateEventIndex = 0;
            unitEvents.Clear();
        }
    }

    /// <summary>
    /// Knocks the unit out for at least value + 1 counted turns and keeps a longer existing
    /// knockout; a unit at zero health gets none.
    /// </summary>
    public void DoKnockout(int value)
    {
        Model.KnockoutTurns = Mathf.Max(Model.KnockoutTurns, value + 1);

        if (Model.Health <= 0)
            Model.KnockoutTurns = 0;
    }

    /// <summary>
    /// Freezing drops everything queued for this unit and sets at least value + 1 freeze turns; a
    /// unit at zero health gets none.
    /// </summary>
    public void DoFreezing(int value)
    {
        unitEvents.Clear();
        doEventIndex = 0;
        simulateEventIndex = 0;
        
        Game.Settings.Sound.GamePlay.IceBegin.Play(view);
        Model.FreezeTurns = Mathf.Max(Model.FreezeTurns, value + 1);

        if (Model.Health <= 0)
            Model.FreezeTurns = 0;
    }

    /// <summary>
    /// Applies one hit to a unit or a barrel, called on the attacker's controller, so view is the
    /// attacker. For a unit it runs block, adjustment and damage, then either death handling or
    /// healing, and for non-retribution hits the target's OnRetribution. Chained attacks go into
    /// nextAttacks.
    /// </summary>
    private void DoHit(Unit hitUnit, Barrel hitBarrel, AttackAttributes attackAttributes, bool isRetribution, bool isScroll,bool isArrow, ref List<AttackInfo> nextAttacks)
    {
        int attackValue = attackAttributes.AttackValue;
        int healingValue = attackAttributes.HealingValue;
        bool showDamage = true;
        // A negative attack counts as zero and shows no damage number; a zero attack that heals
        // shows none either.
        if (attackValue < 0)
        {
            showDamage = false;
            attackValue = 0;
        }
        if (attackValue <= 0 && healingValue > 0)
            showDamage = false;
        if (hitUnit != null)
        {
            // Retribution and scroll hits cannot be blocked. The target's OnBeforeHit may change
            // the value before health drops, and health is clamped at 0.
            if (isRetribution || isScroll || !hitUnit.Controller.OnBlock())
            {
                hitUnit.Controller.OnBeforeHit(view, ref attackValue);
                hitUnit.Model.Health = Math.Max(hitUnit.Model.Health - attackValue, 0);
                if (hitUnit.Model.Health == 0)
                {
                    hitUnit.Controller.Die();
                    hitUnit.PlayDeath(attackValue);
                    if (!isRetribution)
                        hitUnit.Controller.OnDie(view, attackValue);
                    OnKill(hitUnit);

                    // Player kills feed achievements: total kills, bow kills for arrows and
                    // unarmed kills. A one-hit kill counts when the damage reaches the target's
                    // maximum health and resets that count otherwise. A player killed by another
                    // unit records a death.
                    if (Model.IsPlayer)
                    {
                        Game.Model.Achievements.KillEnemies.AddValue(1);
                        if (isArrow)
                        {
                            Game.Model.Achievements.BowKill.AddValue(1);
                        }

                        Game.Model.Achievements.NoKill.Kill();
                        if (!((PlayerModel)Model).HasWeapon())
                            Game.Model.Achievements.HandFighter.AddValue(1);
                        if (attackValue >= hitUnit.Model.HealthMaximum)
                            Game.Model.Achievements.OneHitKill.AddValue(1);
                        else
                            Game.Model.Achievements.OneHitKill.ResetValue();
                    }
                    else if (hitUnit.Model.IsPlayer)
                    {
                        Game.Model.Achievements.NoDie.Die();
                    }
                }
                else
                {
                    // Healing is added after the damage; PlayDamage gets -1 when the number should
                    // stay hidden.
                    hitUnit.Model.Health += healingValue;
                    hitUnit.PlayDamage(showDamage ? attackValue : -1, healingValue);
                    if (!isRetribution)
                    {
                        hitUnit.Controller.OnHit(view, attackValue);
                        // A hit on a unit whose settings have IsFireDiemon queues an attack from
                        // it on the eight cells around it. The targets are every living enemy
                        // without IsFireDiemon and the player found there, and the attack plays
                        // after DoAttack ends, with the FireCircleBig effect.
                        if (hitUnit.Model.UnitSettings.IsFireDiemon)
                        {
                            List<Unit> units = new List<Unit>();
                            for (int i = -1; i < 2; ++i)
                                for (int j = -1; j < 2; ++j)
                                {
                                    if (i == 0 && j == 0)
                                        continue;
                                    Point p = hitUnit.Model.Position + new Point(i, j);
                                    foreach (var unit in Game.Dangeon.CurrentRoom.Enemies)
                                    {
                                        if (!unit.Model.IsDead && !unit.Model.UnitSettings.IsFireDiemon && unit.Model.Position == p)
                                            units.Add(unit);
                                    }
                                    if (Game.Dangeon.Player.Model.Position == p)
                                        units.Add(Game.Dangeon.Player);
                                }
                            if (units.Count > 0)
                            {
                                if (nextAttacks == null)
                                    nextAttacks = new List<AttackInfo>();
                                nextAttacks.Add(new AttackInfo(hitUnit, units, Game.Dangeon.AttackEffects.FireCircleBig));
                            }
                        }
                    }
                }
            }
            // The target's OnRetribution runs even when the hit was blocked.
            if (!isRetribution && !isScroll)
                hitUnit.Controller.OnRetribution(view, attackValue);
        }
        else if (hitBarrel != null)
        {
            hitBarrel.Controller.Hit(attackValue);
        }
    }

    /// <summary>
    /// Hook run on the attacker after it kills a unit; does nothing by default.
    /// </summary>
    protected virtual void OnKill(Unit unit)
    {
    }

    /// <summary>
    /// Hook run on the target after a normal, non-scroll hit, whether or not it was blocked; does
    /// nothing by default.
    /// </summary>
    protected virtual void OnRetribution(Unit attackUnit, int attack)
    {
    }

    /// <summary>
    /// Hook run on the target before damage is subtracted; it may change the value through ref.
    /// </summary>
    protected virtual void OnBeforeHit(Unit attackUnit, ref int value)
    {
    }

    /// <summary>
    /// Hook run on a surviving target after a non-retribution hit.
    /// </summary>
    protected virtual void OnHit(Unit attackUnit, int value)
    {
    }

    /// <summary>
    /// Hook run on a killed target unless the killing hit was retribution.
    /// </summary>
    protected virtual void OnDie(Unit attackUnit, int value)
    {
    }

    /// <summary>
    /// Asked on the target for normal hits; true stops the damage. The default never blocks.
    /// </summary>
    protected virtual bool OnBlock()
    {
        return false;
    }

    /// <summary>
    /// Rolled only for direct attacks; the default never crits.
    /// </summary>
    protected virtual bool GetIsCrit()
    {
        return false;
    }

    /// <summary>
    /// Damage and healing for one hit; by default the unit's Attack with no healing.
    /// </summary>
    protected virtual AttackAttributes OnAttack(DangeonObject hitObject, ScrollAction scrollAction, AmuletAction amuletAction, bool isCrit)
    {
        return new AttackAttributes(Model.Attack,0);
    }

    /// <summary>
    /// False while another enemy plays its death animation on the cell, which makes DoGo wait.
    /// </summary>
    private bool IsCanGo(Config.Point pos)
    {
        foreach (var item in view.Room.Enemies)
            if (item.Controller != this && item.Model.Position == pos && item.IsDeathPlaying)
                return false;
        return true;
    }

    /// <summary>
    /// Reveals items on a cell unless an existing barrel stands there, and always reveals skulls.
    /// </summary>
    private void ShowItems(Config.Point pos)
    {
        foreach (var item in Game.Dangeon.CurrentRoom.Model[pos])
        {
            if (item.IsItem)
            {
                bool isCanShow = false;
                foreach (var redactorObject in Game.Dangeon.CurrentRoom.Model[pos])
                {
                    BarrelModel barrel = redactorObject as BarrelModel;
                    if (barrel != null && barrel.IsExists)
                    {
                        isCanShow = true;
                        break;
                    }
                }
                if (!isCanShow)
                    ((ItemModel)item).IsVisible = true;
            }
            else if (item is SkullModel)
                ((SkullModel)item).IsVisible = true;
        }
    }

    private void ShowItems()
    {
        ShowItems(Model.Position);
    }

    /// <summary>
    /// Hides items and skulls on a cell while a unit stands on it.
    /// </summary>
    private void HideItems(Config.Point pos)
    {
        foreach (var item in Game.Dangeon.CurrentRoom.Model[pos])
        {
            if (item.IsItem)
                ((ItemModel)item).IsVisible = false;
            else if (item is SkullModel)
                ((SkullModel)item).IsVisible = false;
        }
    }

    private void HideItems()
    {
        HideItems(Model.Position);
    }

    /// <summary>
    /// Derived controllers report rage to lengthen the player's melee timing in DoAttack; false by
    /// default.
    /// </summary>
    public virtual bool IsRage
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Decides projectile mode per target cell in DoAttack; by default any unit with IsFire fires.
    /// </summary>
    public virtual bool CanFire(Config.Point position)
    {
        return Model.IsFire;
    }

    /// <summary>
    /// True while this unit still has something to show: a death or death-alpha animation, a
    /// coroutine, the busy flag or unplayed events. Otherwise an active, unfrozen animator counts
    /// as playing during any state transition except one between the two idle states.
    /// </summary>
    public bool IsPlaying
    {
        get
        {
            if (view.IsDeathPlaying || view.IsDeathAlphaIsPlaying || HasCoroutines || isBusy || doEventIndex < unitEvents.Count)
                return true;
            if (view.Animator != null && view.Animator.gameObject.activeInHierarchy && !IsFreeze)
            {
                int current = view.Animator.GetCurrentAnimatorStateInfo(0).shortNameHash;
                int next = view.Animator.GetNextAnimatorStateInfo(0).shortNameHash;
                if (current != next && next != 0)
                {
                    if (current == Unit.Idle1Animation || current == Unit.Idle2Animation)
                    {
                        if (next == Unit.Idle1Animation || next == Unit.Idle2Animation)
                            return false;
                    }
                    return true;
                }
                else
                    return false;
            }
            return false;
        }
    }

    /// <summary>
    /// Knockout and freeze both last while their counters, ticked down in DoLogic, stay above zero.
    /// </summary>
    public bool IsKnockout
    {
        get
        {
            return Model.KnockoutTurns > 0;
        }
    }

    public bool IsFreeze
    {
        get
        {
            return Model.FreezeTurns > 0;
        }
    }
}
