/*
 * Starts a game from the choice screen. It stores the tutorial flag, restores the system sleep
 * timeout and loads the loading scene 0.1 s later.
 */
using UnityEngine;

public class GameChoice : MonoBehaviour
{
	public GameChoice()
	{
	}
	
	public void StartGame(bool withTutorial)
	{
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		GameplayManager.Instance.Parameters.IsPlayingTutorial = withTutorial;
		Invoke("LoadLevel", .1f);
	}

	private void LoadLevel()
	{
		Application.LoadLevel(Constant.LOADING_SCENE);
	}
}
