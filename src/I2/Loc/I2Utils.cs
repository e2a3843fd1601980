/*
 * Declares two interfaces: one maps a parameter name to a string value, the other loads a Unity
 * object by bundle path.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using I2.Loc.SimpleJSON;

namespace I2.Loc
{   
	public interface ILocalizationParamsManager
	{
		string GetParameterValue(string Param);
	}

	public interface IResourceManager_Bundles
	{
		T LoadFromBundle<T> ( string path ) where T : UnityEngine.Object;
	}
}
