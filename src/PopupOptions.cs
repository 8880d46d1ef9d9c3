/*
 * Options popup that edits GameplayManager.Instance.Parameters live while it is open and applies
 * audio changes at once to the music and sound sources. Show snapshots the parameters, fills the
 * controls from them and refreshes icons, checks and translated quality names before the base
 * popup opens. Apply saves the live values, while Cancel swaps the snapshot back in and reapplies
 * audio and language. Step handlers move the language, quality and resolution indexes with
 * wraparound.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Class PopupOptions.
/// </summary>
public class PopupOptions : Popup
{
	#region UI 
	
	[Serializable]
	public class UI
	{
		public Text   ResolutionText;
		public Text   QualityText;
		public Text   LanguageText;
		public Image  ButtonMusic;
		public Image  ButtonSound;
		public Slider MusicSlider;
		public Slider SoundSlider;
		public Image  FullScreenChek;
		public Image  SkipTravelAnimationCheck; 
	}
	#endregion

	#region Members

	// References 
	public UI					ui;
	public string[]             Qualities = {"Normal", "High"};
	public string[]				Languages = {"Français", "English", "русский", "Deutsch", "Español"};
	public Sprite				MusicOn;  
	public Sprite               MusicOff;  
	public Sprite               SoundOn;  
	public Sprite               SoundOff;
	public Color				CheckOn;
	public Color				CheckOff;

	// Internal 
	int							_indexLanguage;
	int							_indexQuality;
	int							_indexResolution;
	Parameters					_previousParameters;

	#endregion


	#region Monobehaviour

	/// <summary>
	/// Shows this instance.
	/// </summary>
	public override void Show()
	{
		// Instantiate clones the ScriptableObject, so later edits change the live object and not
		// this snapshot. Cancel relies on the copy holding the values from when the popup opened.
		_previousParameters = Instantiate( GameplayManager.Instance.Parameters );
		ui.MusicSlider.value = GameplayManager.Instance.Parameters.MusicVolume;
		ui.SoundSlider.value = GameplayManager.Instance.Parameters.SoundVolume;
		_indexLanguage = (int)GameplayManager.Instance.Parameters.Language;
		// Languages must follow the order of the Language enum, because the enum's int value
		// indexes it here and ChangeLanguage casts the index back.
		ui.LanguageText.text = Languages[_indexLanguage];
		
		ComputeMusicIcon();
		ComputeSoundIcon();
		ComputeSkipTravelAnimation();
		ComputeFullScreenCheck();
		RefreshLanguageQuality();

		base.Show();
	}

	/// <summary>
	/// Refreshs the language quality.
	/// </summary>
	private void RefreshLanguageQuality()
	{
		// Rebuilt from the dictionary so the names follow the current language. IndexQuality must
		// be 0 or 1 to index this two-entry array.
		Qualities = new string[]{ LanguageDictionary.Instance.GetInterfaceDesc("normalQuality"), LanguageDictionary.Instance.GetInterfaceDesc("highQuality") };
		ui.QualityText.text = Qualities[GameplayManager.Instance.Parameters.IndexQuality];
	}

	/// <summary>
	/// Apply this instance.
	/// </summary>
	public void Apply()
	{
		// Writes the live parameters to PlayerPrefs, then sends QualityChange to every object
		// under the View. Objects without that method are skipped.
		GameplayManager.Instance.Parameters.Save();

		if( View.Instance != null )
		{
			View.Instance.BroadcastMessage( "QualityChange", SendMessageOptions.DontRequireReceiver );
		}
	}

	/// <summary>
	/// Cancel this instance.
	/// </summary>
	public void Cancel()
	{
		// Replaces the live parameters object with the snapshot taken in Show, which drops every
		// edit made since opening, including language and quality. Audio sources and text then
		// have to be refreshed by hand, as below.
		GameplayManager.Instance.Parameters = _previousParameters;

		// Reset music and sound 
		if( Audio.Instance != null) 
		{
			Audio.Instance.CurrentAudioSource.volume = GameplayManager.Instance.Parameters.MusicVolume;
			Audio.Instance.CurrentAudioSource.mute = !GameplayManager.Instance.Parameters.MusicState ;
		}

		if( SoundReference.Instance != null )
		{
			SoundReference.Instance.AudioSource.volume = GameplayManager.Instance.Parameters.SoundVolume;
			SoundReference.Instance.AudioSource.mute = !GameplayManager.Instance.Parameters.SoundState;
		}

		GameplayManager.Instance.RefreshLanguageInGame();
	}

	/// <summary>
	/// Toggles the music.
	/// </summary>
	public void ToggleMusic()
	{
		GameplayManager.Instance.Parameters.MusicState = !GameplayManager.Instance.Parameters.MusicState;

		if( Audio.Instance != null) 
		{
			Audio.Instance.CurrentAudioSource.volume = GameplayManager.Instance.Parameters.MusicVolume;
			Audio.Instance.CurrentAudioSource.mute = !GameplayManager.Instance.Parameters.MusicState ;
		}

		// With volume at 0, turning music on would stay silent, so the slider is raised by 0.1
		// through ChangeMusicVolume.
		if( GameplayManager.Instance.Parameters.MusicState && GameplayManager.Instance.Parameters.MusicVolume == 0f )
		{
			ChangeMusicVolume( .1f );
		}

		ComputeMusicIcon();
	}

	/// <summary>
	/// Toggles the sound.
	/// </summary>
	public void ToggleSound()
	{
		GameplayManager.Instance.Parameters.SoundState = !GameplayManager.Instance.Parameters.SoundState;

		if( SoundReference.Instance != null )
		{
			SoundReference.Instance.AudioSource.volume = GameplayManager.Instance.Parameters.SoundVolume;
			SoundReference.Instance.AudioSource.mute = !GameplayManager.Instance.Parameters.SoundState;
		}

		// Same rule as for music: turning sound on at zero volume raises its slider by 0.1.
		if( GameplayManager.Instance.Parameters.SoundState && GameplayManager.Instance.Parameters.SoundVolume == 0f )
		{
			ChangeSoundVolume( .1f );
		}

		ComputeSoundIcon();
	}

	/// <summary>
	/// Computes the music icon.
	/// </summary>
	public void ComputeMusicIcon()
	{
		if( GameplayManager.Instance.Parameters.MusicState )
		{
			ui.ButtonMusic.sprite = MusicOn;
		}
		else
		{
			ui.ButtonMusic.sprite = MusicOff;
		}
	}

	/// <summary>
	/// Computes the sound icon.
	/// </summary>
	public void ComputeSoundIcon()
	{
		if( GameplayManager.Instance.Parameters.SoundState )
		{
			ui.ButtonSound.sprite = SoundOn;
		}
		else
		{
			ui.ButtonSound.sprite = SoundOff;
		}
	}

	/// <summary>
	/// Sets the music volume.
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetMusicVolume( float value )
	{
		// Returns early while the popup is hidden, so slider changes made then leave the
		// parameters and audio untouched.
		if( !IsVisible )
		{
			return;
		}
		GameplayManager.Instance.Parameters.MusicVolume = value;
		if( Audio.Instance != null )
		{
			Audio.Instance.CurrentAudioSource.volume = value;
			Audio.Instance.CurrentAudioSource.mute = value <= 0;
		}

		// Volume drives the on/off state: any value above 0 turns music on, 0 turns it off, and
		// the icon follows.
		if( value > 0 )
		{
			GameplayManager.Instance.Parameters.MusicState = true;
		}
		else
		{
			GameplayManager.Instance.Parameters.MusicState = false;
		}

		ComputeMusicIcon(); 
	}

	/// <summary>
	/// Sets the sound volume.
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetSoundVolume( float value )
	{
		if( !IsVisible )
		{
			return;
		}

		GameplayManager.Instance.Parameters.SoundVolume = value;
		if( SoundReference.Instance != null )
		{
			SoundReference.Instance.AudioSource.volume = value;
			SoundReference.Instance.AudioSource.mute = value <= 0;
		}

		if( value > 0 )
		{
			GameplayManager.Instance.Parameters.SoundState = true;
		}
		else
		{
			GameplayManager.Instance.Parameters.SoundState = false;
		}

		ComputeSoundIcon();
	}

	/// <summary>
	/// Changes the music volume.
	/// </summary>
	/// <param name="value">Value.</param>
	public void ChangeMusicVolume( float value )
	{
		// Adds to the slider rather than to the parameter; the Slider keeps its value within its
		// own min and max.
		ui.MusicSlider.value +=  value;
	}

	/// <summary>
	/// Changes the sound volume.
	/// </summary>
	/// <param name="value">Value.</param>
	public void ChangeSoundVolume( float value )
	{
		ui.SoundSlider.value +=  value;
	}

	/// <summary>
	/// Changes the resolution.
	/// </summary>
	/// <param name="value">Value.</param>
	public void ChangeResolution( int value )
	{
		// C# % keeps the sign of the left side, so stepping back from 0 gives -1, which is wrapped
		// to the last entry. With 4 resolutions, 3 + 1 = 4 % 4 = 0. Only the label text changes
		// here.
		_indexResolution = ( _indexResolution +  value ) % Screen.resolutions.Length;
		if( _indexResolution < 0 )
		{
			_indexResolution = Screen.resolutions.Length - 1;
		}
		Resolution r = Screen.resolutions[_indexResolution];
		ui.ResolutionText.text = r.width + " x " + r.height;
	}

	/// <summary>
	/// Changes the language.
	/// </summary>
	/// <param name="value">Value.</param>
	public void ChangeLanguage( int value )
	{
		// Same wraparound: with 5 languages, index 4 + 1 = 5 % 5 = 0 (Français), and 0 - 1 gives
		// -1, which becomes 4.
		_indexLanguage = ( _indexLanguage +  value ) % Languages.Length ;
		if( _indexLanguage < 0 )
		{
			_indexLanguage = Languages.Length - 1;
		}
		ui.LanguageText.text = Languages[_indexLanguage];
		// The new language takes effect at once and the quality names are translated again; Cancel
		// restores the previous language.
		GameplayManager.Instance.Parameters.Language = (Language)_indexLanguage;
		GameplayManager.Instance.RefreshLanguageInGame();
		RefreshLanguageQuality();
	}

	/// <summary>
	/// Changes the quality.
	/// </summary>
	/// <param name="value">Value.</param>
	public void ChangeQuality( int value)
	{
		// Wraps over the two quality entries, for example 1 + 1 = 2 % 2 = 0. Only the stored index
		// and the label change here.
		GameplayManager.Instance.Parameters.IndexQuality = ( GameplayManager.Instance.Parameters.IndexQuality +  value ) % Qualities.Length;
		if( GameplayManager.Instance.Parameters.IndexQuality < 0 )
		{
			GameplayManager.Instance.Parameters.IndexQuality = Qualities.Length - 1;
		}
		ui.QualityText.text = Qualities[GameplayManager.Instance.Parameters.IndexQuality];
	}

	/// <summary>
	/// Toggles the full screen.
	/// </summary>
	public void ToggleFullScreen()
	{
		GameplayManager.Instance.Parameters.IsFullScreen = !GameplayManager.Instance.Parameters.IsFullScreen;
		ComputeFullScreenCheck();
	}

	/// <summary>
	/// Toggles the skip travel animation.
	/// </summary>
	public void ToggleSkipTravelAnimation()
	{
		GameplayManager.Instance.Parameters.SkipTravelAnimation = !GameplayManager.Instance.Parameters.SkipTravelAnimation;
		ComputeSkipTravelAnimation();
	}

	/// <summary>
	/// Computes the full screen check.
	/// </summary>
	private void ComputeFullScreenCheck()
	{
		// The checkbox state is shown only through the image colour, CheckOn or CheckOff.
		ui.FullScreenChek.color = GameplayManager.Instance.Parameters.IsFullScreen ? CheckOn : CheckOff;
	}

	/// <summary>
	/// Computes the skip travel animation.
	/// </summary>
	private void ComputeSkipTravelAnimation()
	{
		ui.SkipTravelAnimationCheck.color = GameplayManager.Instance.Parameters.SkipTravelAnimation ? CheckOn : CheckOff;
	}
	#endregion
}
