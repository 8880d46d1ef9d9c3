using UnityEngine;

/// <summary>
/// The sound effects' source.
/// </summary>
public class SoundReference : MonoBehaviour
{
	#region Members

	public AudioSource				AudioSource;

	public static SoundReference	Instance;

	#endregion


	#region Monobehaviour

	private void OnEnable()
	{
		Instance = this;
	}

	#endregion
}
