using System.IO;

using UnityEngine;

/// <summary>
/// Where the game scene saves the game.
/// </summary>
public static class SaveManager
{
	/// <summary>
	/// The save file's path.
	/// </summary>
	public static string SaveFilePath
	{
		get { return Path.Combine( Application.persistentDataPath, "save.dat" ); }
	}
}
