/*
 * Runs coroutines without a MonoBehaviour. StartCoroutine advances a routine to its first yield
 * and keeps it if it is unfinished, and each Update, which the owning view calls, advances every
 * kept routine once and drops the finished ones.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class BaseController
{
	private List<IEnumerator> coroutines;

	/// <summary>
	/// A yielded IEnumerator runs to its own next yield before the outer routine moves on, which
	/// nests recursively. A null yield ends the step with true, and false means the routine has
	/// finished.
	/// </summary>
	private static bool MoveNext(IEnumerator routine)
	{
		if(routine.Current != null && MoveNext(routine.Current as IEnumerator))
		{
			return true;
		}

		while(true)
		{
			if(routine.MoveNext())
			{
				if(routine.Current != null)
				{
					if(MoveNext(routine.Current as IEnumerator))
					{
						return true;
					}
				}
				else
				{
					return true;
				}
			}
			else
			{
				return false;
			}
		}
	}

	public virtual void Update()
	{
		if(coroutines != null)
		{
			for(int i = 0, n = coroutines.Count; i < n; ++i)
			{
				if(!MoveNext(coroutines[i]))
				{
					coroutines.RemoveAt(i);
					// Stepping both back keeps the routine that shifted into slot i from being
					// skipped.
					--n; --i;
				}
			}
		}
	}

	public void StartCoroutine(IEnumerator routine)
	{
		if(!MoveNext(routine))
		{
			return;
		}

		if(coroutines == null)
		{ 
			coroutines = new List<IEnumerator>();
		}
		coroutines.Add(routine);
	}

	private IEnumerator DoWithDelayCoroutine(float delay, Action action)
	{
		yield return Wait(delay);
		action();
	}

	public void DoWithDelay(float delay, Action action)
	{
		StartCoroutine(DoWithDelayCoroutine(delay, action));
	}

	/// <summary>
	/// Yields null each frame until Time.time passes the start time plus ticks seconds.
	/// </summary>
	protected IEnumerator Wait(float ticks) 
	{
		float exitTime = Time.time + ticks;
		while(exitTime > Time.time)
		{
			yield return null;
		}
	}

	public bool HasCoroutines
	{
		get 
		{
			if(coroutines == null) { return false; }
			
			return coroutines.Count > 0;
		}
	}
}
