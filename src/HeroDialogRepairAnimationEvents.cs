/*
 * Animation event handlers for the repair effect: each plays its particle system and the repair
 * sound only while IsEnabled is set, and disabling the object clears it.
 */
using System;
using UnityEngine;

public class HeroDialogRepairAnimationEvents : GameBehaviour
{
    [NonSerialized]
    public bool IsEnabled;

    [SerializeField]
    private ParticleSystem particles1;

    [SerializeField]
    private ParticleSystem particles2;

    public void Particles1()
    {
        if (IsEnabled)
        {
            particles1.Play();
            Game.Settings.Sound.GUI.Repair.Play();
        }
    }

    public void Particles2()
    {
        if (IsEnabled)
        {
            particles2.Play();
            Game.Settings.Sound.GUI.Repair.Play();
        }
    }

    void OnDisable()
    {
        IsEnabled = false;
    }
}
