/*
 * Tracks the game's achievement progress as a serializable set of per-category tracker objects,
 * plus an optional list of demo achievement names. Each public property creates its tracker on
 * first read and then keeps returning that same instance. Callers such as the scroll actions can
 * therefore call AddValue without a null check, and a field left null, for example by
 * deserialization, is filled in on demand. ActivateDemoAchivements drains the demo list through
 * Activate, which hands each name to Steam.SetAchievement.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Achievements
{
    /// <summary>
    /// Names waiting to be activated. The list is null once they have been sent, so a later
    /// ActivateDemoAchivements call does nothing.
    /// </summary>
    List<string> demoAchivements;

    QuestsAchievement quests;
    EnemiesAchievement killEnemies;
    FireScrollAchievement fireScroll;
    IceAchievement iceScroll;
    LightningAchievement lightningScroll;
    BowKillAchievement bowKill;
    BottlesAchievement bottles;
    SellAchievement sell;
    RepairAchievement repair;
    BarrelsAchievement barrels;
    EquipRarityAchievement equipRarity;
    PlayerLevelAchievement playerLevel;
    NoKillAchievement noKill;
    NoDieAchievement noDie;
    HandFighterAchievement handFighter;
    NoDamageAchievement noDamage;
    OneHitKillAchievement oneHitKill;

    public void ActivateDemoAchivements()
    {
        // Null means nothing is pending: the list was either never filled or already sent.
        if (demoAchivements != null)
        {
            foreach (var name in demoAchivements)
                Activate(name);
            // Dropping the list after the loop makes activation one-shot, so calling again cannot
            // resend the same names.
            demoAchivements = null;
        }
    }

    /// <summary>
    /// Sends one achievement by name at once, with no check against demoAchivements or the
    /// trackers.
    /// </summary>
    public void Activate(string name)
    {
        Steam.SetAchievement(name);
    }

    /// <summary>
    /// Every property below repeats this lazy getter. The field stays null until first access, and
    /// after that the one instance is reused, so progress added through it stays on this object and
    /// is saved with it.
    /// </summary>
    public QuestsAchievement Quests
    {
        get
        {
            if (quests == null)
                quests = new QuestsAchievement();
            return quests;
        }
    }

    public EnemiesAchievement KillEnemies
    {
        get
        {
            if (killEnemies == null)
                killEnemies = new EnemiesAchievement();
            return killEnemies;
        }
    }

    public FireScrollAchievement FireScroll
    {
        get
        {
            if (fireScroll == null)
                fireScroll = new FireScrollAchievement();
            return fireScroll;
        }
    }

    public IceAchievement IceScroll
    {
        get
        {
            if (iceScroll == null)
                iceScroll = new IceAchievement();
            return iceScroll;
        }
    }

    public LightningAchievement LightningScroll
    {
        get
        {
            if (lightningScroll == null)
                lightningScroll = new LightningAchievement();
            return lightningScroll;
        }
    }

    public BowKillAchievement BowKill
    {
        get
        {
            if (bowKill == null)
                bowKill = new BowKillAchievement();
            return bowKill;
        }
    }

    public BottlesAchievement Bottles
    {
        get
        {
            if (bottles == null)
                bottles = new BottlesAchievement();
            return bottles;
        }
    }

    public SellAchievement Sell
    {
        get
        {
            if (sell == null)
                sell = new SellAchievement();
            return sell;
        }
    }

    public RepairAchievement Repair
    {
        get
        {
            if (repair == null)
                repair = new RepairAchievement();
            return repair;
        }
    }

    public BarrelsAchievement Barrels
    {
        get
        {
            if (barrels == null)
                barrels = new BarrelsAchievement();
            return barrels;
        }
    }

    public EquipRarityAchievement EquipRarity
    {
        get
        {
            if (equipRarity == null)
                equipRarity = new EquipRarityAchievement();
            return equipRarity;
        }
    }

    public PlayerLevelAchievement PlayerLevel
    {
        get
        {
            if (playerLevel == null)
                playerLevel = new PlayerLevelAchievement();
            return playerLevel;
        }
    }

    public NoKillAchievement NoKill
    {
        get
        {
            if (noKill == null)
                noKill = new NoKillAchievement();
            return noKill;
        }
    }

    public NoDieAchievement NoDie
    {
        get
        {
            if (noDie == null)
                noDie = new NoDieAchievement();
            return noDie;
        }
    }

    public HandFighterAchievement HandFighter
    {
        get
        {
            if (handFighter == null)
                handFighter = new HandFighterAchievement();
            return handFighter;
        }
    }

    public NoDamageAchievement NoDamage
    {
        get
        {
            if (noDamage == null)
                noDamage = new NoDamageAchievement();
            return noDamage;
        }
    }

    public OneHitKillAchievement OneHitKill
    {
        get
        {
            if (oneHitKill == null)
                oneHitKill = new OneHitKillAchievement();
            return oneHitKill;
        }
    }
}
