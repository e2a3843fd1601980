/*
 * Serializable holder for a save file name, which is set once and read-only afterwards.
 */
using System;

[Serializable]
public class SaveInfo
{
	public SaveInfo(string fileName)
	{
		this.fileName = fileName;
	}

	private string fileName;
	public string FileName
	{
		get
		{
			return fileName;
		}
	}
}
