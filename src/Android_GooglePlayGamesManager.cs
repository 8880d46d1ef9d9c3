using UnityEngine;

/// <summary>
/// Google Play Games' sign-in and achievements, through Social.
/// </summary>
public class Android_GooglePlayGamesManager : MonoBehaviour
{
	#region Members

	public static Android_GooglePlayGamesManager	Instance;

	#endregion


	#region Monobehaviour

	private void OnEnable()
	{
		Instance = this;
	}

	public void Authenticate()
	{
		Social.localUser.Authenticate( success => Debug.Log( "Google Play Games: signed in " + success ) );
	}

	/// <summary>
	/// Reports progress on the achievement; 100 completes it.
	/// </summary>
	public void UnlockAchievement( string id, double percent )
	{
		Social.ReportProgress( id, percent, success => Debug.Log( "Google Play Games: reported " + success ) );
	}

	#endregion
}
