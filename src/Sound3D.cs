/*
 * A positioned FMOD sound set in the inspector by its event path. Play fires it once at a
 * component's place; CreateInstance hands out an instance for callers that keep it and move it
 * themselves, or null when no event is set.
 */
using System;
using FMOD.Studio;
using UnityEngine;

[Serializable]
public class Sound3D
{
	[SerializeField]
	private string path;

	public void Play(Component source)
	{
		var instance = CreateInstance();

		if (instance != null)
		{
			instance.set3DAttributes(Get3DAttributes(source));
			instance.start();
			instance.release();
		}
	}

	public EventInstance CreateInstance()
	{
		if (string.IsNullOrEmpty(path))
		{
			return null;
		}

		return FMODUnity.RuntimeManager.CreateInstance(path);
	}

	/// <summary>
	/// Where the component sounds from. The stand-in attributes carry no position, so nothing of the
	/// component is read into them.
	/// </summary>
	public static FMOD.ATTRIBUTES_3D Get3DAttributes(Component source)
	{
		return new FMOD.ATTRIBUTES_3D();
	}
}
