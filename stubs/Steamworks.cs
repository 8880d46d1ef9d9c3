// Stand-in for the Steam client API (SteamManager, Steamworks.SteamApps, Steamworks.SteamUserStats),
// not Steam's code: Steam counts as running when the setting STEAM_LANGUAGE names the game language
// (e.g. STEAM_LANGUAGE=german); the achievements set and the stats stored are printed.
using System;

using UnityEngine;

public static class SteamManager
{
	public static bool Initialized { get { return !string.IsNullOrEmpty( Environment.GetEnvironmentVariable( "STEAM_LANGUAGE" ) ); } }
}

namespace Steamworks
{
	public static class SteamApps
	{
		public static string GetCurrentGameLanguage()
		{
			return Environment.GetEnvironmentVariable( "STEAM_LANGUAGE" );
		}
	}

	public static class SteamUserStats
	{
		public static bool SetAchievement( string pchName )
		{
			Debug.Log( "Steam: achievement set " + pchName );
			return true;
		}

		public static bool StoreStats()
		{
			Debug.Log( "Steam: stats stored" );
			return true;
		}
	}
}
