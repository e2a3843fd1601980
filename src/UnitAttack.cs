/*
 * Inspector-set attack presentation for a unit: the projectile effect, the object it is parented
 * under, a weapon trail and a delay, all exposed read-only.
 */
using UnityEngine;

public class UnitAttack : GameBehaviour
{
    [SerializeField]
    private AttackEffect bullet;

    [SerializeField]
    private GameObject   bulletParent;

    [SerializeField]
    private WeaponTrail  weaponTrail;

    [SerializeField]
    private float        delay;

    public AttackEffect Bullet
    {
        get { return bullet; }
    }

    public GameObject BulletParent
    {
        get { return bulletParent; }
    }

    public WeaponTrail WeaponTrail
    {
        get { return weaponTrail; }
    }

    public float Delay
    {
        get { return delay; }
    }
}
