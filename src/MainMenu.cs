/*
 * Drives the title menu. On start it loads saved settings, plays the title music and picks a
 * language from the saved preference or from Steam. It also enables the continue buttons only when
 * a save file exists. Menu handlers set flags on the shared GameplayManager parameters, store a
 * target scene in _levelToLoad and load it through a delayed LoadLevel call. Starting a new game
 * over an existing save asks for confirmation first, and the language setters write the parameters
 * and then refresh the displayed text.
 */
using System;
using System.IO;

using UnityEngine;
using UnityEngine.UI;
using Steamworks;

/// <summary>
/// Class MainMenu.
/// </summary>
public class MainMenu : MonoBehaviour
{
	// UI 
	[Serializable]
	public class UI
	{
		public Popup		OptionsPanel;
		public Button		ContinueButtonMobile;
		public Button		ContinueButtonPC;
		public Text			BuildNumber;
		public Popup		PopupOptions;
		public PopupConfirm	PopupConfirmAction;
		public Popup		PopupCredits;
		public FadeToBlack	FadeToBlack;

	}
	#region Members

	// References 
	public UI					ui;
	public AudioClip			TitleMusic;

	// Singleton 
	public static MainMenu		Instance;

	// Internal 
	int							_levelToLoad;	
	string						_currentLanguage;

	#endregion


	#region Monobehaviour

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	public void OnEnable()
	{
		Instance = this;
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{	
		Application.targetFrameRate = 60;
		// Must run before the language check below, because Load copies a saved language into the
		// parameters.
		GameplayManager.Instance.Parameters.Load();
		
		PlayMusic();

		// A saved Language key means the player already chose a language, so the Steam language is
		// consulted only on a first run.
		if( PlayerPrefs.HasKey( "Language" ) )
		{
			GameplayManager.Instance.RefreshLanguageInGame();
		}
		else 
		{
			if( SteamManager.Initialized )
			{
				// Steam returns lowercase English language names, such as "french", which are
				// matched below.
				_currentLanguage = SteamApps.GetCurrentGameLanguage();

				switch( _currentLanguage )
				{
				case "french" :
					GameplayManager.Instance.Parameters.Language = Language.fr;
					break;
				case "english" :
					GameplayManager.Instance.Parameters.Language = Language.en;
					break;
				case "russian" : 
					GameplayManager.Instance.Parameters.Language = Language.ru;
					break;
				case "spanish" : 
					GameplayManager.Instance.Parameters.Language = Language.es;
					break;
				case "german" : 
					GameplayManager.Instance.Parameters.Language = Language.de;
					break;
				// Any other Steam language falls back to English. With no saved key and no Steam,
				// the language stays as the asset holds it and nothing is refreshed.
				default : 
					GameplayManager.Instance.Parameters.Language = Language.en;
					break;
				}
				GameplayManager.Instance.RefreshLanguageInGame();
			}
		}

		// Keeps the menu's GameObject alive across scene loads, so Instance and the delayed
		// callbacks outlive the menu scene.
		DontDestroyOnLoad( this );
		// Both continue buttons are enabled only when a save file exists at
		// SaveManager.SaveFilePath.
		ui.ContinueButtonMobile.interactable = File.Exists( SaveManager.SaveFilePath );
		ui.ContinueButtonPC.interactable = File.Exists( SaveManager.SaveFilePath );
		// Shows the version prefixed with "v", for example Version "1.2" displays as "v1.2".
		ui.BuildNumber.text = string.Format( "v{0}", GameplayManager.Instance.Parameters.Version );
	}

	/// <summary>
	/// Plaies the music.
	/// </summary>
	private void PlayMusic()
	{
		if( Audio.Instance != null )
		{
			Audio.Instance.PlayMusic( TitleMusic, 2, true );
		}
	}

	/// <summary>
	/// Sets the french language.
	/// </summary>
	public void SetFrenchLanguage()
	{
		GameplayManager.Instance.Parameters.Language = Language.fr;
		GameplayManager.Instance.RefreshLanguageInGame();
	}

	/// <summary>
	/// Sets the english language.
	/// </summary>
	public void SetEnglishLanguage()
	{
		GameplayManager.Instance.Parameters.Language = Language.en;
		GameplayManager.Instance.RefreshLanguageInGame();
	}

	public void SetRussianLanguage()
	{
		GameplayManager.Instance.Parameters.Language = Language.ru;
		GameplayManager.Instance.RefreshLanguageInGame();
	}

	public void SetGermanLanguage()
	{
		GameplayManager.Instance.Parameters.Language = Language.de;
		GameplayManager.Instance.RefreshLanguageInGame();
	}

	public void SetSpanishLanguage()
	{
		GameplayManager.Instance.Parameters.Language = Language.es;
		GameplayManager.Instance.RefreshLanguageInGame();
	}

	/// <summary>
	/// Shows the options panel mobile.
	/// </summary>
	public void ShowOptionsPanelMobile()
	{
		ui.OptionsPanel.Show();
	}

	/// <summary>
	/// Hides the options panel mobile.
	/// </summary>
	public void HideOptionsPanelMobile()
	{
		ui.OptionsPanel.Hide();
	}

	/// <summary>
	/// Shows the options.
	/// </summary>
	public void ShowOptions()
	{
		ui.PopupOptions.Show();
	}

	/// <summary>
	/// Hides the options.
	/// </summary>
	public void HideOptions()
	{
		ui.PopupOptions.Hide();
	}

	/// <summary>
	/// Continues the game.
	/// </summary>
	public void ContinueGame()
	{
		GameplayManager.Instance.Parameters.IsLoadingGame = true;
		// LoadLevel reads this scene id. Invoke calls it by its string name after 0.1 s, so
		// renaming LoadLevel would stop the load.
		_levelToLoad = Constant.LOADING_ID_SCENE; 
		Invoke( "LoadLevel", .1f );
	}

	/// <summary>
	/// News the game.
	/// </summary>
	public void NewGame()
	{
		if( File.Exists(SaveManager.SaveFilePath) )
		{
			// An existing save makes the player confirm first, because starting over replaces the
			// progress; the popup calls NewGameImmediate on confirm.
			ui.PopupConfirmAction.Show( LanguageDictionary.Instance.GetInterfaceDesc("newGameDeleteProgress"), NewGameImmediate );
		}
		else
		{
			NewGameImmediate();
		}

	}

	/// <summary>
	/// A fresh start clears pending popups and goes through the intro scene.
	/// </summary>
	void NewGameImmediate()
	{
		PopupManager.Instance.Popups.Clear();
		GameplayManager.Instance.Parameters.IsLoadingGame = false;
		_levelToLoad = Constant.INTRO_ID_SCENE; 
		Invoke( "LoadLevel", .1f );
	}

	/// <summary>
	/// Quick News the game.
	/// </summary>
	public void QuickGame()
	{
		if( File.Exists(SaveManager.SaveFilePath) )
		{
			ui.PopupConfirmAction.Show( LanguageDictionary.Instance.GetInterfaceDesc("newGameDeleteProgress"), QuickGameImmediate );
		}
		else
		{
			QuickGameImmediate();
		}

	}

	/// <summary>
	/// Same as NewGameImmediate, but it targets the loading scene and so skips the intro.
	/// </summary>
	void QuickGameImmediate()
	{
		GameplayManager.Instance.Parameters.IsLoadingGame = false;
		_levelToLoad = Constant.LOADING_ID_SCENE; 
		PopupManager.Instance.Popups.Clear();
		Invoke( "LoadLevel", .1f );
	}

	/// <summary>
	/// Loads the level.
	/// </summary>
	private void LoadLevel()
	{
		Application.LoadLevel( _levelToLoad );
	}

	/// <summary>
	/// Quits the game.
	/// </summary>
	public void QuitGame()
	{
		// On confirm, stops the music and sets IsQuitting so that SplashScreen plays only its
		// fade-in instead of loading the main menu. It then starts a fade whose callback loads the
		// splash scene, and asks the application to quit.
		ui.PopupConfirmAction.Show( LanguageDictionary.Instance.GetInterfaceDesc("confirmQuit"), () => 
		{ 
			Audio.Instance.StopMusic();
			GameplayManager.Instance.Parameters.IsQuitting = true;
			ui.FadeToBlack.StartFadeToBlack( LoadSplashScreen );
			Application.Quit(); 
		} );
	}

	/// <summary>
	/// Loads the splash screen.
	/// </summary>
	private void LoadSplashScreen()
	{
		Application.LoadLevel( Constant.SPLASH_SCREEN_SCENE );
	}

	/// <summary>
	/// Shows the credits.
	/// </summary>
	public void ShowCredits()
	{
		ui.PopupCredits.Show();
	}

	/// <summary>
	/// Shows the facebook.
	/// </summary>
	public void ShowFacebook()
	{
		Application.OpenURL( "https://www.facebook.com/examplegamepage" );
	}

	/// <summary>
	/// Shows the twitter.
	/// </summary>
	public void ShowTwitter()
	{
		Application.OpenURL( "https://twitter.com/examplestudio" );
	}

	/// <summary>
	/// Shows the IOS leaderboard.
	/// </summary>
	public void ShowIOSLeaderboard()
	{
		// Shows the achievements UI when the user is signed in; otherwise it only starts
		// authentication, so a second press is needed afterwards.
		if( Social.localUser.authenticated )
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			IOS_GameCenterManager.Instance.Authenticate();
		}
	}

	/// <summary>
	/// Shows the android leaderboard.
	/// </summary>
	public void ShowAndroidLeaderboard()
	{
		if( Social.localUser.authenticated )
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			// Same flow as the iOS version, but authentication goes through the Google Play Games
			// manager.
			Android_GooglePlayGamesManager.Instance.Authenticate();
		}
	}
	#endregion
	
}
