using System.Collections;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads the main menu in the background and opens it when the fade out ends.
/// </summary>
public class SplashScreen : MonoBehaviour
{
	#region Members

	// References 
	public Animator				Animator;

	// Internal 
	AsyncOperation				_async;

	#endregion


	#region Monobehaviour

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
		// Coming back while quitting only plays the fade in, so the menu is not loaded again.
		if( GameplayManager.Instance != null && GameplayManager.Instance.Parameters.IsQuitting )
		{
			Animator.Play( "FadeSplashScreen_In" );
			return;
		}
		
		StartCoroutine( LoadMainMenu() );
	}

	/// <summary>
	/// Loads the main menu.
	/// </summary>
	/// <returns>The main menu.</returns>
	IEnumerator LoadMainMenu()
	{
		// Stores a start time in PlayerPrefs.
		PlayerPrefs.SetFloat( "StartTime", Time.realtimeSinceStartup );
		PlayerPrefs.Save();

		_async = Application.LoadLevelAsync( Constant.MAIN_MENU_SCENE );
		// Holds activation so the splash can finish; Unity's progress stops at 0.9 until
		// activation is allowed.
		_async.allowSceneActivation = false;
		while( _async.progress < 0.9f )
		{
			yield return null;
		}

		// Activation is left to ShowMainMenu, presumably called from the animation.
		Animator.Play( "FadeSplashScreen_Out" );
	}

	/// <summary>
	/// Shows the main menu.
	/// </summary>
	private void ShowMainMenu()
	{
		// Lets the held scene load complete.
		_async.allowSceneActivation = true;
	}

	#endregion

}
