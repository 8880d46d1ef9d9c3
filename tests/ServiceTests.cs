/*
 * Checks what the game sends to platform services, read from the lines those services write to
 * Log. It covers achievements, leaderboard sign-in and links, and checks that a bad command throws
 * while the run continues.
 */
using System;

using Xunit;

public class ServiceTests : RunTest
{
	[Theory]
	[InlineData( "english" )]
	[InlineData( null )]
	public void AnAchievementReachesEachPlatformThatIsPresent( string steamLanguage )
	{
		// English makes Steam count as running; null leaves it off. The Steam lines are therefore
		// expected only in the first case, while the lines checked below appear in both.
		Environment.SetEnvironmentVariable( "STEAM_LANGUAGE", steamLanguage );
		Program.Start();
		Do( "AchievementManager.UnlockAchievement FirstContact" );
		Assert.Equal( steamLanguage != null, Log.ToString().Contains( "Steam: achievement set first_contact\nSteam: stats stored\n" ) );
		Assert.Contains( "Social: progress 100 on first_contact\nGame Center: reported True\nSocial: progress 100 on CgkIfirst_contact\nGoogle Play Games: reported True\n", Log.ToString() );
	}

	[Theory]
	[InlineData( "MainMenu.ShowIOSLeaderboard", "Game Center" )]
	[InlineData( "MainMenu.ShowAndroidLeaderboard", "Google Play Games" )]
	public void LeaderboardSignsInFirstThenShowsTheAchievements( string press, string platform )
	{
		Program.Start();
		Do( press );
		// Equal on the whole log proves the first press only signs in and shows nothing.
		Assert.Equal( "Social: signed in\n" + platform + ": signed in True\n", Log.ToString() );
		Do( press );
		Assert.EndsWith( "Social: achievements shown\n", Log.ToString() );
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		Program.Start();
		Do( "MainMenu.ShowFacebook", "MainMenu.ShowTwitter" );
		Assert.Equal( "Application: open URL https://www.facebook.com/examplegamepage\nApplication: open URL https://twitter.com/examplestudio\n", Log.ToString() );
	}

	[Fact]
	public void AWrongCommandIsRefusedAndTheRunGoesOn()
	{
		Program.Start();
		// An unknown class and an unknown method both throw ArgumentException, and the menu still
		// answers afterwards.
		Assert.Throws<ArgumentException>( () => Program.Do( "Spaceship.Launch" ) );
		Assert.Throws<ArgumentException>( () => Program.Do( "MainMenu.Launch" ) );
		Do( "MainMenu.ShowCredits" );
		Assert.True( MainMenu.Instance.ui.PopupCredits.IsVisible );
	}
}
