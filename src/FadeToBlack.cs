using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the screen to black, then runs an action.
/// </summary>
public class FadeToBlack : MonoBehaviour
{
	#region Members

	public Image	Image;
	public float	Duration = 1f;

	#endregion


	/// <summary>
	/// Plays the fade to black, then runs onFaded.
	/// </summary>
	public void StartFadeToBlack( Action onFaded )
	{
		gameObject.SetActive( true );
		StartCoroutine( Fade( onFaded ) );
	}

	IEnumerator Fade( Action onFaded )
	{
		for( float time = 0f; time < Duration; time += Time.deltaTime )
		{
			Image.color = new Color( 0f, 0f, 0f, time / Duration );
			yield return null;
		}

		Image.color = Color.black;
		onFaded();
	}
}
