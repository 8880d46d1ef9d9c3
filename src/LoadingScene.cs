using UnityEngine;

/// <summary>
/// Class LoadingScene.
/// </summary>
public class LoadingScene : MonoBehaviour
{
	#region Monobehaviour 

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
		// The next scene loads after a short delay rather than in the same frame.
		Invoke( "LoadLevel", .1f );
	}

	/// <summary>
	/// Loads the level.
	/// </summary>
	private void LoadLevel()
	{
		// Records a start time for later timing.
		PlayerPrefs.SetFloat( "StartTime", Time.realtimeSinceStartup );
		PlayerPrefs.Save();
		Application.LoadLevel( Constant.GAME_SCENE );
	}
	#endregion
}
