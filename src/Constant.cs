/// <summary>
/// Scene names and build indexes of the build's scene list.
/// </summary>
public static class Constant
{
	public const string	SPLASH_SCREEN_SCENE	= "Splash";
	public const string	MAIN_MENU_SCENE		= "MainMenu";
	public const string	GAME_CHOICE_SCENE	= "GameChoice";
	public const string	LOADING_SCENE		= "Loading";
	public const string	GAME_SCENE			= "Game";

	public const int	INTRO_ID_SCENE		= 2;
	public const int	LOADING_ID_SCENE	= 6;
}
