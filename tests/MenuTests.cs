/*
 * Drives the main menu through Program.Start and scripted command lines, then checks the settings
 * in GameplayManager's Parameters, the menu and options widgets, and the current music source.
 * Each test begins from the fresh run that RunTest gives it: its own data folder and
 * STEAM_LANGUAGE cleared. Some tests write an empty save file or set STEAM_LANGUAGE before
 * Program.Start, so that start-up reads them. The shortcut properties look up the singletons on
 * every access, so after a second Program.Start they point to the newly created menu.
 */
using System;

using UnityEngine;

using Xunit;

public class MenuTests : RunTest
{
	static MainMenu.UI Ui { get { return MainMenu.Instance.ui; } }
	/// <summary>
	/// The cast throws InvalidCastException if the menu's options popup is of another type, which
	/// fails the test at once.
	/// </summary>
	static PopupOptions Options { get { return (PopupOptions)Ui.PopupOptions; } }
	static AudioSource Music { get { return Audio.Instance.CurrentAudioSource; } }

	[Fact]
	public void FirstRunKeepsTheAssetLanguageAndPlaysTheTitleMusic()
	{
		Program.Start();
		Assert.Equal( "MainMenu", Engine.SceneName );
		Assert.Equal( Language.en, Settings.Language );
		Assert.Equal( "v1.0.4", Ui.BuildNumber.text );
		Assert.False( Ui.ContinueButtonPC.interactable || Ui.ContinueButtonMobile.interactable );
		// A single tuple compares all four values together, so a failure reports every one of
		// them.
		Assert.Equal( ( "TitleMusic", 1f, false, true ), ( Music.clip.name, Music.volume, Music.mute, Music.isPlaying ) );
	}

	[Fact]
	public void AppliedSettingsAreLoadedByTheNextRunAndWinOverSteam()
	{
		Program.Start();
		// Starting from en, a language step of 2 lands on de, as checked below. Music volume goes
		// from 1 to .5, music is switched off, sound is switched off and the skip check is
		// cleared. Apply keeps these changes.
		Do( "MainMenu.ShowOptions", "PopupOptions.ChangeLanguage 2", "PopupOptions.ChangeMusicVolume -0.5", "PopupOptions.ToggleMusic", "PopupOptions.ToggleSound", "PopupOptions.ToggleSkipTravelAnimation", "PopupOptions.Apply" );
		// The save is written after the first run, so the second start finds it and enables both
		// Continue buttons.
		WriteSave();
		// Steam reports French before the second start, yet de is expected, so the applied
		// settings take priority over Steam's language.
		Environment.SetEnvironmentVariable( "STEAM_LANGUAGE", "french" );
		Program.Start();
		Assert.Equal( ( Language.de, .5f, false, false, false ), ( Settings.Language, Settings.MusicVolume, Settings.MusicState, Settings.SoundState, Settings.SkipTravelAnimation ) );
		// Music was switched off at .5 volume, so the source keeps that volume but is muted.
		Assert.Equal( ( .5f, true ), ( Music.volume, Music.mute ) );
		Assert.True( Ui.ContinueButtonPC.interactable && Ui.ContinueButtonMobile.interactable );
		Do( "MainMenu.QuitGame" );
		// The German confirmation text shows that the loaded language also reaches the interface
		// texts.
		Assert.Equal( "Spiel beenden?", Ui.PopupConfirmAction.Text.text );
	}

	[Theory]
	[InlineData( "russian", Language.ru )]
	[InlineData( "portuguese", Language.en )]
	public void FirstRunTakesSteamsLanguage( string steamLanguage, Language expected )
	{
		Environment.SetEnvironmentVariable( "STEAM_LANGUAGE", steamLanguage );
		Program.Start();
		Assert.Equal( expected, Settings.Language );
	}

	[Fact]
	public void LanguageButtonsSetTheInterfaceTexts()
	{
		Program.Start();
		// QuitGame is pressed only so that the confirmation popup shows a text in the new
		// language.
		Do( "MainMenu.SetSpanishLanguage", "MainMenu.QuitGame" );
		Assert.Equal( Language.es, Settings.Language );
		Assert.Equal( "¿Salir del juego?", Ui.PopupConfirmAction.Text.text );
		Assert.Equal( "Alta", LanguageDictionary.Instance.GetInterfaceDesc( "highQuality" ) );
	}

	[Fact]
	public void OptionsShowTheSettingsAndWrap()
	{
		Program.Start();
		Do( "MainMenu.SetFrenchLanguage", "MainMenu.ShowOptions" );
		Assert.Equal( ( 1f, 1f, "Français", "MusicOn", "SoundOn", Options.CheckOn ), ( Options.ui.MusicSlider.value, Options.ui.SoundSlider.value, Options.ui.LanguageText.text, Options.ui.ButtonMusic.sprite.name, Options.ui.ButtonSound.sprite.name, Options.ui.SkipTravelAnimationCheck.color ) );
		// Stepping -1 from fr gives es, and Settings.Language changes at once, before any Apply.
		// The quality text is shown again in Spanish.
		Do( "PopupOptions.ChangeLanguage -1" );
		Assert.Equal( ( "Español", Language.es, "Estándar" ), ( Options.ui.LanguageText.text, Settings.Language, Options.ui.QualityText.text ) );
		// Stepping +1 returns to fr. A quality step of -1 from the normal entry shows the high
		// one.
		Do( "PopupOptions.ChangeLanguage 1", "PopupOptions.ChangeQuality -1" );
		Assert.Equal( ( "Français", "Haute" ), ( Options.ui.LanguageText.text, Options.ui.QualityText.text ) );
		Do( "PopupOptions.ChangeQuality 1" );
		Assert.Equal( "Normale", Options.ui.QualityText.text );
		// The -1 step gives 1920 x 1080, and the +1 step below comes back to 1280 x 720, the
		// starting entry.
		Do( "PopupOptions.ChangeResolution -1" );
		Assert.Equal( "1920 x 1080", Options.ui.ResolutionText.text );
		Do( "PopupOptions.ChangeResolution 1" );
		Assert.Equal( "1280 x 720", Options.ui.ResolutionText.text );
	}

	[Fact]
	public void TogglesFlipStateSourceIconAndCheck()
	{
		Program.Start();
		// Both toggles start on, so each press turns its setting off.
		Do( "MainMenu.ShowOptions", "PopupOptions.ToggleSound", "PopupOptions.ToggleFullScreen" );
		Assert.Equal( ( false, true, "SoundOff" ), ( Settings.SoundState, SoundReference.Instance.AudioSource.mute, Options.ui.ButtonSound.sprite.name ) );
		Assert.Equal( ( false, Options.CheckOff ), ( Settings.IsFullScreen, Options.ui.FullScreenChek.color ) );
		Do( "PopupOptions.ToggleSound" );
		Assert.Equal( ( true, false, "SoundOn" ), ( Settings.SoundState, SoundReference.Instance.AudioSource.mute, Options.ui.ButtonSound.sprite.name ) );
		// Music and sound are both switched off and then given nonzero volumes (1 - .5 = .5 and 1
		// - .3 = .7). The expected states are on and unmuted, so a volume change switches a muted
		// channel back on.
		Do( "PopupOptions.ToggleMusic", "PopupOptions.ToggleSound", "PopupOptions.ChangeMusicVolume -0.5", "PopupOptions.ChangeSoundVolume -0.3" );
		Assert.Equal( ( true, true, false, false ), ( Settings.MusicState, Settings.SoundState, Music.mute, SoundReference.Instance.AudioSource.mute ) );
	}

	[Fact]
	public void TurningMusicOnAtZeroVolumeNudgesItsSlider()
	{
		Program.Start();
		// 1 - 2 is clamped to 0 by the slider's range, and a volume of 0 switches music off and
		// shows the off icon.
		Do( "MainMenu.ShowOptions", "PopupOptions.ChangeMusicVolume -2" );
		Assert.Equal( ( 0f, false, "MusicOff" ), ( Settings.MusicVolume, Settings.MusicState, Options.ui.ButtonMusic.sprite.name ) );
		// Switching music on at volume 0 moves the slider and the source to .1 instead of playing
		// silently.
		Do( "PopupOptions.ToggleMusic" );
		Assert.Equal( ( .1f, .1f, true, false ), ( Options.ui.MusicSlider.value, Music.volume, Settings.MusicState, Music.mute ) );
	}

	[Fact]
	public void SlidersChangeNothingWhileTheOptionsAreHidden()
	{
		Program.Start();
		// The slider raises its change event here, but the setting stays at 1 while the options
		// are hidden.
		Options.ui.SoundSlider.value = .3f;
		Assert.Equal( 1f, Settings.SoundVolume );
		Do( "MainMenu.ShowOptions", "PopupOptions.ChangeSoundVolume -0.7" );
		// 1 - .7 in float arithmetic is not exactly .3, so the comparison uses five decimal
		// places.
		Assert.Equal( .3, Settings.SoundVolume, 5 );
		Assert.Equal( .3, SoundReference.Instance.AudioSource.volume, 5 );
	}

	[Fact]
	public void CancelPutsBackMusicSoundAndLanguage()
	{
		Program.Start();
		// QuitGame after Cancel shows whether the interface texts went back to English as well.
		Do( "MainMenu.ShowOptions", "PopupOptions.ToggleMusic", "PopupOptions.ToggleSound", "PopupOptions.ChangeLanguage 1", "PopupOptions.Cancel", "MainMenu.QuitGame" );
		Assert.Equal( ( true, true, Language.en ), ( Settings.MusicState, Settings.SoundState, Settings.Language ) );
		Assert.False( Music.mute || SoundReference.Instance.AudioSource.mute );
		Assert.Equal( "Quit the game?", Ui.PopupConfirmAction.Text.text );
	}

	[Fact]
	public void MobilePanelAndCreditsShowAndHide()
	{
		Program.Start();
		Do( "MainMenu.ShowOptionsPanelMobile", "MainMenu.ShowCredits" );
		Assert.True( Ui.OptionsPanel.IsVisible && Ui.PopupCredits.IsVisible );
		Do( "MainMenu.HideOptionsPanelMobile" );
		Assert.False( Ui.OptionsPanel.IsVisible );
	}

	[Fact]
	public void NewGameWithoutSaveOpensTheIntro()
	{
		Program.Start();
		Do( "MainMenu.NewGame" );
		Assert.Equal( ( "Intro", false ), ( Engine.SceneName, Settings.IsLoadingGame ) );
	}

	[Fact]
	public void NewGameOverASaveAsksFirst()
	{
		WriteSave();
		Program.Start();
		// Hide dismisses the confirmation, and the scene must stay on the menu.
		Do( "MainMenu.ShowCredits", "MainMenu.NewGame", "PopupConfirm.Hide" );
		Assert.Equal( "MainMenu", Engine.SceneName );
		Assert.Equal( "A new game erases your progress. Go on?", Ui.PopupConfirmAction.Text.text );
		Do( "MainMenu.NewGame", "PopupConfirm.Confirm" );
		// Confirm leaves no popup open, including the credits that were opened first.
		Assert.Empty( PopupManager.Instance.Popups );
		Assert.Equal( "Intro", Engine.SceneName );
	}

	[Fact]
	public void QuickGameAndContinueGoThroughLoadingToTheGame()
	{
		Program.Start();
		Do( "MainMenu.QuickGame" );
		Assert.Equal( ( "Game", false ), ( Engine.SceneName, Settings.IsLoadingGame ) );
		WriteSave();
		Program.Start();
		Do( "MainMenu.QuickGame" );
		Assert.True( Ui.PopupConfirmAction.IsVisible );
		// The flag is reset here so that the true checked below can only come from ContinueGame.
		Settings.IsLoadingGame = false;
		Do( "MainMenu.ContinueGame" );
		Assert.Equal( ( "Game", true ), ( Engine.SceneName, Settings.IsLoadingGame ) );
	}

	[Fact]
	public void QuitFadesToTheSplashThatStays()
	{
		Program.Start();
		Do( "MainMenu.QuitGame" );
		// QuitGame only opens the confirmation, and the quit request waits for Confirm.
		Assert.False( Engine.QuitAsked );
		Do( "PopupConfirm.Confirm" );
		Assert.Equal( ( "Splash", true, false, true ), ( Engine.SceneName, Settings.IsQuitting, Music.isPlaying, Engine.QuitAsked ) );
		Assert.Equal( "FadeSplashScreen_In", Find<SplashScreen>().Animator.State );
		// After five more seconds the splash must still be showing, with no further scene load.
		Do( "wait 5" );
		Assert.Equal( "Splash", Engine.SceneName );
	}
}
