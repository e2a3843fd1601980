/*
 * A 2D FMOD sound set in the inspector by its event path. Play fires it once, with no position;
 * an empty path plays nothing.
 */
using System;
using FMOD.Studio;
using UnityEngine;

[Serializable]
public class Sound
{
	[SerializeField]
	private string path;

	public void Play()
	{
		if (string.IsNullOrEmpty(path))
		{
			return;
		}

		var instance = FMODUnity.RuntimeManager.CreateInstance(path);
		instance.start();
		instance.release();
	}
}
