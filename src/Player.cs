/*
 * Adds particle effects to a hero unit built on Unit. Start finds the PlayerView child and
 * refreshes it. PlayCrit moves the crit particles to a hit point. PlayEffect clones a given
 * particle prefab once, keeps the clone in effects for reuse, and restarts it at the unit's
 * position with a sorting order set just behind or in front of the unit. Each Update reads the
 * current hero's blood-lust and stone-skin scroll values. While both are above zero, their effects
 * take turns on screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Player : Unit
{
    #region SerializeField Variables

    [SerializeField]
    private ParticlesClass particles;

    [SerializeField]
    private ParticleSystem bloodLustParticles;

    [SerializeField]
    private ParticleSystem stoneSkinParticles;

    [SerializeField]
    private ParticleSystem critParticles;

    #endregion

    #region Variables

    private PlayerView playerView;

    #endregion

    #region Fields

    /// <summary>
    /// Maps a prefab's instance ID to the clone made from it, so each prefab is cloned at most once
    /// per player.
    /// </summary>
    private SortedList<int, ParticleSystem> effects = new SortedList<int, ParticleSystem>();

    #endregion

    #region Properties

    public ParticlesClass Particles
    {
        get { return this.particles; }
    }

    /// <summary>
    /// Hides the base Model with a PlayerModel view; the "as" cast yields null if the base model is
    /// another type.
    /// </summary>
    public new PlayerModel Model
    {
        get { return base.Model as PlayerModel; }
        set { base.Model = value; }
    }

    public new PlayerController Controller
    {
        get { return base.Controller as PlayerController; }
    }

    #endregion

    #region Methods

    protected override void Start()
    {
        base.Start();

        this.playerView = this.GetComponentInChildren<PlayerView>();
        this.Refresh();
    }

    public override void PlayCrit(Vector3 position)
    {
        // Only x and y follow the hit; z stays at the crit particles' own depth so their draw
        // depth does not change.
        critParticles.transform.position = new Vector3(position.x, position.y, critParticles.transform.position.z);
        critParticles.Play(true);
    }

    public void PlayEffect(ParticleSystem particle, bool addChild, bool background)
    {
        if (particle == null)
        {
            return;
        }

        ParticleSystem part = null;
        // A repeat call with the same prefab reuses the stored clone, so addChild only matters on
        // the first call.
        if (!this.effects.TryGetValue(particle.GetInstanceID(), out part))
        {
            part = Instantiate(particle);
            if (addChild)
            {
                this.AddChild(part, false);
            }
            this.effects.Add(particle.GetInstanceID(), part);
        }
        part.transform.position = this.transform.position;
        // Room supplies the order for this unit's local position; background puts the effect one
        // below it (drawn behind), otherwise one above.
        var order = Room.GetSortingOrder(this.transform.localPosition);
        if (background)
        {
            order--;
        }
        else
        {
            order++;
        }
        part.GetComponent<Renderer>().sortingOrder = order;
        // Every renderer in the clone gets the same order so child systems draw together.
        foreach (var r in part.GetComponentsInChildren<Renderer>())
        {
            r.sortingOrder = order;
        }
        // Clearing first makes a reused clone restart from empty instead of adding to particles
        // still alive from the last play.
        part.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        part.Play(true);
    }

    public void Refresh()
    {
        if (this.playerView != null)
        {
            this.playerView.Refresh();
        }
    }

    protected override void Update()
    {
        base.Update();

        //BloodLust, StoneSkin
        List<ParticleSystem> actives = null;
        // The list is only created once some buff is active, so with no buffs nothing is
        // allocated.
        if (Game.Model.CurrentHero.GetScrollValue(Game.Settings.Bottles.BloodLust) > 0)
        {
            if (actives == null)
            {
                actives = new List<ParticleSystem>();
            }
            actives.Add(this.bloodLustParticles);
        }
        else if (this.bloodLustParticles.isPlaying)
        {
            this.bloodLustParticles.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }

        if (Game.Model.CurrentHero.GetScrollValue(Game.Settings.Bottles.StoneSkin) > 0)
        {
            if (actives == null)
            {
                actives = new List<ParticleSystem>();
            }
            actives.Add(this.stoneSkinParticles);
        }
        else if (this.stoneSkinParticles.isPlaying)
        {
            this.stoneSkinParticles.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
        if (actives != null)
        {
            // Switches every 3 seconds. With both buffs at Time.time 7.5: (int)2.5 = 2, 2 % 2 = 0,
            // so blood lust plays. At 9.0: 3 % 2 = 1, so stone skin plays. With one buff, Count is
            // 1 and it always plays.
            int first = (int) (Time.time / 3f) % actives.Count;
            for (int i = 0; i < actives.Count; i++)
            {
                if (i == first)
                {
                    if (!actives[i].isPlaying)
                    {
                        actives[i].Play(true);
                    }
                }
                else
                {
                    if (actives[i].isPlaying)
                    {
                        actives[i].Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                    }
                }
            }
        }
    }

    #endregion

    #region Nested Types

    /// <summary>
    /// Serializable so the inspector can fill these three particle references; Particles exposes
    /// them.
    /// </summary>
    [Serializable]
    public class ParticlesClass
    {
        #region SerializeField Variables

        [SerializeField]
        public ParticleSystem LevelUP;

        [SerializeField]
        public ParticleSystem TeleportBegin;

        [SerializeField]
        public ParticleSystem TeleportEnd;

        #endregion
    }

    #endregion
}
