using UnityEngine;

/// <summary>
/// Game Center's sign-in and achievements, through Social.
/// </summary>
public class IOS_GameCenterManager : MonoBehaviour
{
	#region Members

	public static IOS_GameCenterManager	Instance;

	#endregion


	#region Monobehaviour

	private void OnEnable()
	{
		Instance = this;
	}

	public void Authenticate()
	{
		Social.localUser.Authenticate( success => Debug.Log( "Game Center: signed in " + success ) );
	}

	/// <summary>
	/// Reports progress on the achievement; 100 completes it.
	/// </summary>
	public void UnlockAchievement( string id, double percent )
	{
		Social.ReportProgress( id, percent, success => Debug.Log( "Game Center: reported " + success ) );
	}

	#endregion
}
