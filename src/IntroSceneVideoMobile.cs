using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class IntroSceneVideoMobile : MonoBehaviour
{
	#region Members
	
	public AudioClip TitleMusic;

	#endregion


	#region Monobehaviour

	void Start()
	{
		StartCoroutine( PlayMovie() );
	}

	IEnumerator PlayMovie()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Audio.Instance.StopMusic( .5f );
		yield return new WaitForSeconds(.5f);
		#if UNITY_IOS
		Handheld.PlayFullScreenMovie ("OUTTHERE_OMEGA_INGAME_v2d_30ips_480.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		#elif UNITY_ANDROID
		Handheld.PlayFullScreenMovie ("OUTTHERE_OMEGA_INGAME_v2_800x600_30ips.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		#endif
		yield return new WaitForSeconds(1);
		LoadGame();
	}

	public void LoadGame()
	{
		PlayMusic();
		Application.LoadLevel( Constant.GAME_CHOICE_SCENE );
	}

	void PlayMusic()
	{
		if( Audio.Instance != null )
		{
			Audio.Instance.PlayMusic( TitleMusic, 2, true );
		}
	}
	#endregion
}
