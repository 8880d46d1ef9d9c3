/*
 * Holds the player's settings in one ScriptableObject, read through
 * GameplayManager.Instance.Parameters. It also carries runtime flags, such as IsLoadingGame,
 * IsQuitting and IsPlayingTutorial, that scenes set before loading the next one. Load copies saved
 * values from PlayerPrefs over the fields key by key, and Save writes them back and flushes. Only
 * the language, both volumes, both on/off states and SkipTravelAnimation pass through PlayerPrefs.
 */
using UnityEngine;
using System;

[Serializable]
public class Parameters : ScriptableObject
{
	// General 
	public string Version;
	public Language Language;

	// Game stats 
	public bool IsPlayingTutorial = false;

	// Settings 
	public bool IsQuitting = false;

	// Graphics
	public int IndexQuality = 0;

	// Player 
	public bool IsLoadingGame = true;

	/// <summary>
	/// Range shows the field as a 0 to 1 slider in the inspector.
	/// </summary>
	[Range( 0f, 1f )]
	public float MusicVolume = 1f;

	[Range( 0f, 1f )]
	public float SoundVolume = 1f;

	public bool MusicState = true;
	public bool SoundState = true;
	public bool IsFullScreen = true;
	public bool SkipTravelAnimation = true;


	#region Getter & Setters 

	/// <summary>
	/// A key absent from PlayerPrefs leaves its field unchanged, so a first run keeps the asset's
	/// defaults. Booleans are read as true only when the stored int is 1.
	/// </summary>
	public void Load()
	{
		if( PlayerPrefs.HasKey( "Language" ) )
		{
			Language = (Language)PlayerPrefs.GetInt( "Language" );
		}

		if( PlayerPrefs.HasKey( "MusicVolume" ) )
		{
			this.MusicVolume = PlayerPrefs.GetFloat( "MusicVolume" );
		}

		if( PlayerPrefs.HasKey( "SoundVolume" ) )
		{
			this.SoundVolume = PlayerPrefs.GetFloat( "SoundVolume" );
		}

		if( PlayerPrefs.HasKey( "MusicState" ) )
		{
			this.MusicState = PlayerPrefs.GetInt( "MusicState" ) == 1;
		}

		if( PlayerPrefs.HasKey( "SoundState" ) )
		{
			this.SoundState = PlayerPrefs.GetInt( "SoundState" ) == 1;
		}

		if( PlayerPrefs.HasKey( "SkipTravelAnimation" ) )
		{
			this.SkipTravelAnimation = PlayerPrefs.GetInt( "SkipTravelAnimation" ) == 1;
		}
	}


	public void Save()
	{
		// The Language enum is stored as its int value. MainMenu takes the mere presence of this
		// key to mean the player has already chosen a language.
		PlayerPrefs.SetInt( "Language", (int)Language );
		PlayerPrefs.SetFloat( "MusicVolume", MusicVolume );
		PlayerPrefs.SetFloat( "SoundVolume", SoundVolume );
		PlayerPrefs.SetInt( "MusicState", MusicState ? 1 : 0 );
		PlayerPrefs.SetInt( "SoundState", SoundState ? 1 : 0 );
		PlayerPrefs.SetInt( "SkipTravelAnimation", SkipTravelAnimation ? 1 : 0 );

		PlayerPrefs.Save();
	}

	#endregion
}
