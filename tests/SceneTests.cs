/*
 * Follows the scene flow from splash to menu, intro, intro video, game choice and game. It moves
 * the engine clock with Engine.Run or the wait command, then checks the scene name, animator
 * states, texts in the chosen language, and values in PlayerPrefs or Screen. Most tests enter
 * through Program.Start at the menu.
 */
using UnityEngine;
using UnityEngine.UI;

using Xunit;

public class SceneTests : RunTest
{
	[Fact]
	public void SplashStoresTheStartTimeAndOpensTheMenuAtTheEndOfItsFade()
	{
		// Program.Start is not used, so the run begins at the splash and the fade can be observed.
		Scenes.Register();
		Engine.Start();
		Engine.Run( .5f );
		Assert.Equal( ( "Splash", "FadeSplashScreen_Out" ), ( Engine.SceneName, Find<SplashScreen>().Animator.State ) );
		Assert.True( PlayerPrefs.HasKey( "StartTime" ) );
		// A further second lets the fade-out finish and open the menu.
		Engine.Run( 1f );
		Assert.Equal( "MainMenu", Engine.SceneName );
	}

	[Fact]
	public void IntroStoryReadsSevenMessagesThenZoomsOutToTheGameChoice()
	{
		Program.Start();
		Do( "MainMenu.SetRussianLanguage", "MainMenu.NewGame" );
		IntroSceneCanvas canvas = IntroSceneCanvas.Instance;
		Assert.Equal( ( "IntroMusic", "2300 год. Земля умирает." ), ( Audio.Instance.CurrentAudioSource.clip.name, canvas.ui.Text.text ) );
		Do( "IntroSceneCanvas.NextMessage" );
		Assert.Equal( "Один корабль улетает искать новый мир.", canvas.ui.Text.text );
		// Together with the one above these are five presses. The sixth press, below, is made as a
		// direct call.
		Do( "IntroSceneCanvas.NextMessage", "IntroSceneCanvas.NextMessage", "IntroSceneCanvas.NextMessage", "IntroSceneCanvas.NextMessage" );
		Assert.Equal( "Intro", Engine.SceneName );
		Assert.True( canvas.ui.ToolTip.gameObject.activeSelf );
		canvas.NextMessage();
		// After .6 s the last of seven messages shows, the tooltip is hidden and the zoom-out
		// plays. One more second then opens the game choice.
		Engine.Run( .6f );
		Assert.Equal( ( "Путешествие начинается.", false, "ZoomOut" ), ( canvas.ui.Text.text, canvas.ui.ToolTip.gameObject.activeSelf, canvas.ui.AnimatorZoomOut.State ) );
		Engine.Run( 1f );
		Assert.Equal( "GameChoice", Engine.SceneName );
	}

	[Fact]
	public void SkippingTheIntroOpensTheGameChoice()
	{
		Program.Start();
		Do( "MainMenu.NewGame", "IntroSceneCanvas.SkipIntroScene" );
		Assert.Equal( "GameChoice", Engine.SceneName );
	}

	[Theory]
	[InlineData( "click" )]
	[InlineData( "click 1" )]
	[InlineData( "click Validation" )]
	public void IntroVideoShowsItsTextsAndAPressOpensTheGameChoice( string press )
	{
		Program.Start();
		// The video scene is loaded directly from the menu, and the first ReadNextMessage shows
		// the first text.
		Do( "MainMenu.SetGermanLanguage", "load IntroVideo", "IntroSceneVideo.ReadNextMessage" );
		Text text = Find<IntroSceneVideo>()._text;
		Assert.Equal( "Der Pilot erwacht.", text.text );
		Do( "IntroSceneVideo.ReadNextMessage" );
		Assert.Equal( "Position unbekannt.", text.text );
		Do( "IntroSceneVideo.ClearMesssage" );
		Assert.Equal( "", text.text );
		Do( press );
		Assert.Equal( "GameChoice", Engine.SceneName );
	}

	[Fact]
	public void MobileIntroKeepsTheScreenAwakeThenPlaysTheTitleMusicInTheGameChoice()
	{
		Program.Start();
		Application.LoadLevel( "IntroVideoMobile" );
		// After one second the video keeps the screen awake with no music playing. After another
		// second the game choice plays the title music.
		Engine.Run( 1f );
		Assert.Equal( ( "IntroVideoMobile", SleepTimeout.NeverSleep, false ), ( Engine.SceneName, Screen.sleepTimeout, Audio.Instance.CurrentAudioSource.isPlaying ) );
		Engine.Run( 1f );
		Assert.Equal( ( "GameChoice", "TitleMusic", true ), ( Engine.SceneName, Audio.Instance.CurrentAudioSource.clip.name, Audio.Instance.CurrentAudioSource.isPlaying ) );
	}

	[Theory]
	[InlineData( true )]
	[InlineData( false )]
	public void GameChoiceGoesThroughLoadingToTheGame( bool withTutorial )
	{
		Program.Start();
		// A bool concatenated into a string gives True or False, which becomes the command's
		// argument.
		Do( "load IntroVideoMobile", "GameChoice.StartGame " + withTutorial );
		Assert.Equal( ( SleepTimeout.SystemSetting, withTutorial, "Game" ), ( Screen.sleepTimeout, Settings.IsPlayingTutorial, Engine.SceneName ) );
		Assert.Contains( "Screen: sleep by the system's setting", Log.ToString() );
		Assert.True( PlayerPrefs.GetFloat( "StartTime" ) > 2f );
		Assert.NotNull( View.Instance );
	}
}
