using System.Collections;

using UnityEngine;

/// <summary>
/// Plays the music, at the volume and mute state of the settings.
/// </summary>
public class Audio : MonoBehaviour
{
	#region Members

	// References 
	public AudioSource		CurrentAudioSource;

	// Singleton 
	public static Audio		Instance;

	#endregion


	#region Monobehaviour

	private void OnEnable()
	{
		Instance = this;
	}

	/// <summary>
	/// Plays the clip, fading in to the music volume over fadeDuration seconds.
	/// </summary>
	public void PlayMusic( AudioClip clip, float fadeDuration, bool loop )
	{
		StopAllCoroutines();
		CurrentAudioSource.clip = clip;
		CurrentAudioSource.loop = loop;
		CurrentAudioSource.mute = !GameplayManager.Instance.Parameters.MusicState;
		CurrentAudioSource.Play();
		StartCoroutine( Fade( fadeDuration, true ) );
	}

	/// <summary>
	/// Stops the music at once.
	/// </summary>
	public void StopMusic()
	{
		StopMusic( 0f );
	}

	/// <summary>
	/// Fades the music out over fadeDuration seconds, then stops it.
	/// </summary>
	public void StopMusic( float fadeDuration )
	{
		StopAllCoroutines();
		StartCoroutine( Fade( fadeDuration, false ) );
	}

	IEnumerator Fade( float duration, bool fadeIn )
	{
		for( float time = 0f; time < duration; time += Time.deltaTime )
		{
			float level = fadeIn ? time / duration : 1f - time / duration;
			CurrentAudioSource.volume = level * GameplayManager.Instance.Parameters.MusicVolume;
			yield return null;
		}

		CurrentAudioSource.volume = GameplayManager.Instance.Parameters.MusicVolume;
		if( !fadeIn )
		{
			CurrentAudioSource.Stop();
		}
	}

	#endregion
}
