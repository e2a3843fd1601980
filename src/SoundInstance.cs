/*
 * A long-lived FMOD sound (music, ambience, looped warnings) set in the inspector by its event
 * path. One instance is made on the first Play and reused. Play while already playing does
 * nothing, so callers may call it every frame; Stop either lets the sound fade out or cuts it.
 * Volume (1 by default) and named parameters are kept on the wrapper. An empty path plays nothing.
 */
using System;
using System.Collections.Generic;
using FMOD.Studio;
using UnityEngine;

[Serializable]
public class SoundInstance
{
	[SerializeField]
	private string path;

	[NonSerialized]
	private EventInstance instance;
	[NonSerialized]
	private bool isPlaying;
	[NonSerialized]
	private float volume = 1f;
	[NonSerialized]
	private Dictionary<string, float> parameters = new Dictionary<string, float>();

	public void Play()
	{
		if (isPlaying || string.IsNullOrEmpty(path))
		{
			return;
		}

		if (instance == null)
		{
			instance = FMODUnity.RuntimeManager.CreateInstance(path);
		}

		instance.start();
		isPlaying = true;
	}

	/// <summary>
	/// With allowFadeOut the event plays out its fade; otherwise it stops at once.
	/// </summary>
	public void Stop(bool allowFadeOut)
	{
		if (instance != null)
		{
			instance.stop(allowFadeOut ? STOP_MODE.ALLOWFADEOUT : STOP_MODE.IMMEDIATE);
		}

		isPlaying = false;
	}

	public void SetVolume(float value)
	{
		volume = value;
	}

	public float GetVolume()
	{
		return volume;
	}

	public void SetParameter(string name, float value)
	{
		parameters[name] = value;
	}
}
