/*
 * Plays an attack in three phases, begin, fire and end, each with an optional particle system and
 * an FMOD sound. Begin restarts the begin and fire particles and starts a fire sound instance. End
 * stops fire emission, plays the end particles and sound, and lets the fire sound fade out. Update
 * keeps the fire sound at the object's position and moves the fire particles from
 * fireBeginPosition to fireEndPosition over hitDelay seconds. It deactivates the object once End
 * has run and no particle system or trail is still alive.
 */
using FMOD.Studio;
using UnityEngine;

public class AttackEffect : DynamicBehaviour
{
	[SerializeField] private ParticleSystem beginParticle;
	[SerializeField] private ParticleSystem fireParticle;
	[SerializeField] private ParticleSystem endParticle;
	[SerializeField] private WeaponTrail trail;
	[SerializeField] private Vector3 fireBeginPosition;
	[SerializeField] private Vector3 fireEndPosition;
	[SerializeField] private float hitDelay;
	[SerializeField] private bool isUnitPosition;

	[SerializeField] private Sound3D beginSound;
	[SerializeField] private Sound3D fireSound;
	[SerializeField] private Sound3D endSound;

	private EventInstance fireSoundInstance;
	private bool isEnd;
	private float beginTime;



	public float HitDelay
	{
		get { return hitDelay; }
	}




	public void Begin()
	{
		OnReset();
	}

	/// <summary>
	/// Clears the end particles too, so leftovers from an earlier use of this object do not show at
	/// the start.
	/// </summary>
	protected override void OnReset()
	{
		base.OnReset();

		isEnd = false;
		beginTime = Time.time;

		if (beginParticle)
		{
			beginParticle.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
			beginParticle.Play(true);
		}

		if (fireParticle)
		{
			// With no hit delay the fire particles stay where they are, since Update only moves
			// them when hitDelay is positive.
			if (hitDelay > 0)
			{
				fireParticle.transform.localPosition = fireBeginPosition;
			}

			fireParticle.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
			fireParticle.Play();
		}

		if (endParticle)
		{
			endParticle.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
		}



		beginSound.Play(this);

		if (fireSoundInstance != null)
		{
			fireSoundInstance.stop(STOP_MODE.ALLOWFADEOUT);
			fireSoundInstance.release();
		}

		fireSoundInstance = fireSound.CreateInstance();

		if (fireSoundInstance != null)
		{
			fireSoundInstance.set3DAttributes(Sound3D.Get3DAttributes(this));
			fireSoundInstance.start();
		}
	}

	public void End()
	{
		// The isEnd guard makes repeated End calls do nothing until the next Begin.
		if (!isEnd)
		{
			if (fireParticle != null)
			{
				fireParticle.Stop(true, ParticleSystemStopBehavior.StopEmitting);
			}

			if (endParticle != null)
			{
				endParticle.Play(true);
			}



			endSound.Play(this);

			if (fireSoundInstance != null)
			{
				fireSoundInstance.stop(STOP_MODE.ALLOWFADEOUT);
				fireSoundInstance.release();
			}



			isEnd = true;
		}
	}
	
	protected override void Update()
	{
		base.Update();

		if (fireSoundInstance != null)
		{
			fireSoundInstance.set3DAttributes(Sound3D.Get3DAttributes(this));
		}

		if ((hitDelay > 0) && (fireParticle != null))
		{
			// t runs from 0 to 1 and then holds; with hitDelay 0.5, a quarter second after Begin
			// gives t = 0.5.
			float t = Mathf.Min(Time.time - beginTime, hitDelay) / hitDelay;
			fireParticle.transform.localPosition = new Vector3(Utils.SerpInv(fireBeginPosition.x, fireEndPosition.x, t), Utils.SerpInv(fireBeginPosition.y, fireEndPosition.y, t), Utils.SerpInv(fireBeginPosition.z, fireEndPosition.z, t));
		}



		// Before End, isAlive starts true, so the object is never hidden while the attack is still
		// running.
		bool isAlive = isEnd == false;

		if ((beginParticle != null) && (beginParticle.IsAlive()))
		{
			isAlive = true;
		}

		if ((fireParticle != null) && (fireParticle.IsAlive()))
		{
			isAlive = true;
		}

		if ((endParticle != null) && (endParticle.IsAlive()))
		{
			isAlive = true;
		}

		if ((trail != null) && (trail.IsAlive()))
		{
			isAlive = true;
		}

		if (!isAlive)
		{
			gameObject.SetActive(false);
		}
	}



	public bool IsUnitPosition
	{
		get { return isUnitPosition; }
	}
}
