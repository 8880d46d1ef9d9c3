/*
 * Unlocks one achievement on each platform service available at call time, using the entry from
 * the shared achievement list whose Type matches. Steam, iOS Game Center and Google Play Games are
 * each checked and reported to independently.
 */
using Steamworks;

using UnityEngine;

public class AchievementManager : MonoBehaviour
{	
	#region Members

	public static AchievementManager Instance;

	#endregion


	#region Monobehaviour

	private void OnEnable()
	{
		// Set on enable so callers reach the most recently enabled instance through the static
		// field.
		Instance = this;
	}

	#endregion

	#region Getters & Setters

	public void UnlockAchievement( AchievementType achievementType )
	{ 
		Achievement achievement = Data.Instance.Achievements.Find( a => a.Type == achievementType );

		// Steam 
		if( SteamManager.Initialized )
		{
			SteamUserStats.SetAchievement( achievement.AppleID );
			// SetAchievement only changes the local Steam stats; StoreStats sends them to the
			// Steam servers.
			SteamUserStats.StoreStats();
		}

		// IOS Game Center 
		if( IOS_GameCenterManager.Instance != null )
		{
			IOS_GameCenterManager.Instance.UnlockAchievement( achievement.AppleID, 100 );
		}

		// Android Play Games 
		if( Android_GooglePlayGamesManager.Instance != null )
		{
			Android_GooglePlayGamesManager.Instance.UnlockAchievement( achievement.GoogleID, 100 );
		}
	}

	#endregion
}
