/*
 * Inspector-set death presentation for a unit: a particle system, whether alpha fades with the
 * animation, and an alpha offset, all exposed read-only.
 */
using UnityEngine;

public class UnitDeath : GameBehaviour
{
    [SerializeField]
    private ParticleSystem particles;

    [SerializeField]
    private bool isAlphaWithAnimation;

    [SerializeField]
    private float alphaOffset;

    public ParticleSystem Particles
    {
        get { return particles; }
    }

    public bool IsAlphaWithAnimation
    {
        get { return isAlphaWithAnimation; }
    }

    public float AlphaOffset
    {
        get { return alphaOffset; }
    }
}
