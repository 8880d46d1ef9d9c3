using SimpleJSON;

using UnityEngine;

/// <summary>
/// The interface texts, in the current language, from Resources/Text/interface.
/// </summary>
public class LanguageDictionary : MonoBehaviour
{
	#region Members

	public static LanguageDictionary	Instance;

	// Internal 
	JSONNode							_texts;
	string								_language;

	#endregion


	#region Monobehaviour

	private void OnEnable()
	{
		Instance = this;
	}

	/// <summary>
	/// Takes the texts of the language.
	/// </summary>
	public void LoadLanguage( Language language )
	{
		if( _texts == null )
		{
			_texts = JSON.Parse( Resources.Load<TextAsset>( "Text/interface" ).text );
		}
		_language = language.ToString();
	}

	/// <summary>
	/// The interface text of the key in the current language.
	/// </summary>
	public string GetInterfaceDesc( string key )
	{
		return _texts[key][_language].Value;
	}

	#endregion
}
