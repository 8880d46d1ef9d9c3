/*
 * Fills the engine's scene list with name and builder pairs, and each builder makes its scene's
 * objects when the engine opens that scene. Register must run before Engine.Start, which opens the
 * first entry. Application.LoadLevel by index also reads this order, so Constant.INTRO_ID_SCENE 2
 * lands on Intro and LOADING_ID_SCENE 6 on Loading. Builders create objects through Add and
 * Hidden, then set the fields the scripts read. Art makes named empty sprites, so the printed
 * screen shows which picture is set.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's scenes, in the order of Constant's indexes, each built as the engine loads it: its
/// objects, their components and the fields that the scene sets. Art is a named blank placeholder.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Program.Start calls Register on every new run, so clearing keeps the list from growing a
		// second copy of each scene.
		Engine.Scenes.Clear();
		Engine.Scenes.Add( ( Constant.SPLASH_SCREEN_SCENE, Splash ) );
		Engine.Scenes.Add( ( Constant.MAIN_MENU_SCENE, Menu ) );
		Engine.Scenes.Add( ( "Intro", Intro ) );
		// These builders each make one root object; only the two intro video scenes set a field on
		// it.
		Engine.Scenes.Add( ( "IntroVideo", () => Add<IntroSceneVideo>( "IntroVideo" )._text = Add<Text>( "Text" ) ) );
		Engine.Scenes.Add( ( "IntroVideoMobile", () => Add<IntroSceneVideoMobile>( "IntroVideoMobile" ).TitleMusic = new AudioClip { name = "TitleMusic" } ) );
		Engine.Scenes.Add( ( Constant.GAME_CHOICE_SCENE, () => Add<GameChoice>( "GameChoice" ) ) );
		Engine.Scenes.Add( ( Constant.LOADING_SCENE, () => Add<LoadingScene>( "LoadingScene" ) ) );
		Engine.Scenes.Add( ( Constant.GAME_SCENE, () => Add<View>( "View" ) ) );
	}

	/// <summary>
	/// A null parent makes a root; Engine.Open enables only active roots and, through them, their
	/// active children.
	/// </summary>
	static T Add<T>( string name, GameObject parent = null ) where T : Component, new()
	{
		return new GameObject( name, parent ).AddComponent<T>();
	}

	static T Hidden<T>( string name, GameObject parent ) where T : Component, new()
	{
		T component = Add<T>( name, parent );
		// Deactivated during the build, so Engine.Open skips it when it enables the new scene's
		// objects.
		component.gameObject.SetActive( false );
		return component;
	}

	static Sprite Art( string name )
	{
		return new Sprite { name = name };
	}

	static void Splash()
	{
		SplashScreen splash = Add<SplashScreen>( "SplashScreen" );
		// The animator is stored on the splash first, so the event below goes on the animator that
		// SplashScreen holds.
		splash.Animator = splash.gameObject.AddComponent<Animator>();
		splash.Animator.AddEvent( "FadeSplashScreen_Out", "ShowMainMenu", 1f );
	}

	static void Menu()
	{
		GameObject managers = new GameObject( "Managers" );
		// Parameters must be set here: Audio reads MusicState and MusicVolume from it, and
		// GameplayManager.Start loads the language it holds.
		managers.AddComponent<GameplayManager>().Parameters = new Parameters { Version = "1.0.4", Language = Language.en };
		// Music and Sound are children of Managers, and Engine.Open decides what to keep by each
		// object's root, so these sources go wherever Managers goes.
		managers.AddComponent<Audio>().CurrentAudioSource = Add<AudioSource>( "Music", managers );
		managers.AddComponent<SoundReference>().AudioSource = Add<AudioSource>( "Sound", managers );
		managers.AddComponent<PopupManager>();
		// On the same object, so its OnEnable sets Instance while the scene opens, before
		// GameplayManager.Start calls LoadLanguage on a later frame.
		managers.AddComponent<LanguageDictionary>();
		managers.AddComponent<AchievementManager>();
		managers.AddComponent<Data>().Achievements = new List<Achievement>
		{
			new Achievement { Type = AchievementType.FirstTravel, AppleID = "first_travel", GoogleID = "CgkIfirst_travel" },
			new Achievement { Type = AchievementType.FirstContact, AppleID = "first_contact", GoogleID = "CgkIfirst_contact" },
			new Achievement { Type = AchievementType.FirstEnding, AppleID = "first_ending", GoogleID = "CgkIfirst_ending" },
			new Achievement { Type = AchievementType.AllEndings, AppleID = "all_endings", GoogleID = "CgkIall_endings" }
		};
		managers.AddComponent<IOS_GameCenterManager>();
		managers.AddComponent<Android_GooglePlayGamesManager>();

		GameObject canvas = new GameObject( "Canvas" );
		MainMenu menu = Add<MainMenu>( "MainMenu" );
		menu.TitleMusic = new AudioClip { name = "TitleMusic" };
		menu.ui = new MainMenu.UI
		{
			OptionsPanel = Hidden<Popup>( "OptionsPanelMobile", canvas ),
			ContinueButtonMobile = Add<Button>( "ContinueButtonMobile", canvas ),
			ContinueButtonPC = Add<Button>( "ContinueButtonPC", canvas ),
			BuildNumber = Add<Text>( "BuildNumber", canvas ),
			PopupOptions = Options( canvas ),
			PopupConfirmAction = Hidden<PopupConfirm>( "PopupConfirm", canvas ),
			PopupCredits = Hidden<Popup>( "PopupCredits", canvas ),
			FadeToBlack = Hidden<FadeToBlack>( "FadeToBlack", canvas )
		};
		// PopupConfirm.Show writes Text.text, so this child must exist before any confirm is
		// asked.
		menu.ui.PopupConfirmAction.Text = Add<Text>( "ConfirmText", menu.ui.PopupConfirmAction.gameObject );
		// FadeToBlack's coroutine writes Image.color on every frame of the fade.
		menu.ui.FadeToBlack.Image = menu.ui.FadeToBlack.gameObject.AddComponent<Image>();
	}

	static PopupOptions Options( GameObject canvas )
	{
		PopupOptions options = Hidden<PopupOptions>( "PopupOptions", canvas );
		GameObject popup = options.gameObject;
		options.ui = new PopupOptions.UI
		{
			ResolutionText = Add<Text>( "ResolutionText", popup ),
			QualityText = Add<Text>( "QualityText", popup ),
			LanguageText = Add<Text>( "LanguageText", popup ),
			ButtonMusic = Add<Image>( "ButtonMusic", popup ),
			ButtonSound = Add<Image>( "ButtonSound", popup ),
			MusicSlider = Add<Slider>( "MusicSlider", popup ),
			SoundSlider = Add<Slider>( "SoundSlider", popup ),
			FullScreenChek = Add<Image>( "FullScreenCheck", popup ),
			SkipTravelAnimationCheck = Add<Image>( "SkipTravelAnimationCheck", popup )
		};
		// Changing either slider's value calls the options' matching volume handler.
		options.ui.MusicSlider.onValueChanged += options.SetMusicVolume;
		options.ui.SoundSlider.onValueChanged += options.SetSoundVolume;
		options.MusicOn = Art( "MusicOn" );
		options.MusicOff = Art( "MusicOff" );
		options.SoundOn = Art( "SoundOn" );
		options.SoundOff = Art( "SoundOff" );
		// Neither check image is given a sprite, so the printed screen shows an image colour for
		// them.
		options.CheckOn = new Color( 0f, 1f, 0f );
		options.CheckOff = new Color( .5f, .5f, .5f );
		return options;
	}

	static void Intro()
	{
		Add<IntroScene>( "IntroScene" );
		IntroSceneCanvas canvas = Add<IntroSceneCanvas>( "IntroCanvas" );
		canvas.IntroMusic = new AudioClip { name = "IntroMusic" };
		// The tooltip and its Text sit under the canvas, so Engine.Open enables them through
		// IntroCanvas.
		GameObject toolTip = new GameObject( "ToolTip", canvas.gameObject );
		toolTip.AddComponent<IntroTooltip>();
		canvas.ui = new IntroSceneCanvas.UI
		{
			ToolTip = toolTip.transform,
			Text = Add<Text>( "Text", toolTip ),
			Animator = toolTip.AddComponent<Animator>(),
			AnimatorZoomOut = canvas.gameObject.AddComponent<Animator>(),
			Panel = new GameObject( "Panel", canvas.gameObject ).transform
		};
		// The two animators are on different objects, the tooltip and the canvas, so each event is
		// added to the one that ui holds for it.
		canvas.ui.Animator.AddEvent( "Show", "ReadNextMessage", .5f );
		canvas.ui.AnimatorZoomOut.AddEvent( "ZoomOut", "LoadGameChoice", 1f );
	}
}
