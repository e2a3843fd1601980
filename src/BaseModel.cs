/*
 * Deep-copies a model by binary serializing it to memory and reading it back. OnSerialize(false)
 * runs on the source before writing, and OnSerialize(true) runs on the copy after reading.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.IO;

[Serializable]
public class BaseModel : Serializable
{
	[RuntimeStatic] public static readonly BinaryFormatter BinaryFormatter = new BinaryFormatter();

	public static T Clone<T>(T model) where T : BaseModel
	{
		MemoryStream stream = new MemoryStream();

		model.OnSerialize(false);
		BinaryFormatter.Serialize(stream, model);

		stream.Position = 0;
		T result = (T)BinaryFormatter.Deserialize(stream);
		result.OnSerialize(true);

		stream.Close();

		return result;
	}

	public virtual void OnSerialize(bool read) {}
}
