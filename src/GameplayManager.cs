using UnityEngine;

/// <summary>
/// Holds the settings asset; its object is kept across scenes.
/// </summary>
public class GameplayManager : MonoBehaviour
{
	#region Members

	// References 
	public Parameters				Parameters;

	// Singleton 
	public static GameplayManager	Instance;

	#endregion


	#region Monobehaviour

	private void OnEnable()
	{
		Instance = this;
		DontDestroyOnLoad( gameObject );
	}

	/// <summary>
	/// The interface texts start in the language that the settings hold.
	/// </summary>
	private void Start()
	{
		RefreshLanguageInGame();
	}

	/// <summary>
	/// Makes the interface texts follow the language of the settings.
	/// </summary>
	public void RefreshLanguageInGame()
	{
		LanguageDictionary.Instance.LoadLanguage( Parameters.Language );
	}

	#endregion
}
