/*
 * Shows subtitle lines from the Resources/Text/introVideo JSON, which is loaded lazily on the
 * first ReadNextMessage call. Any mouse click or Validation input leaves for the game choice
 * scene.
 */
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

public class IntroSceneVideo : MonoBehaviour
{
	public Text _text;
	private JSONNode _node;
	/// <summary>
	/// Starts at 2, so the first line shown is entry 2, not entry 0.
	/// </summary>
	private int _currentMessage = 2;

	
	// Use this for initialization
	void Start ()
	{
	}

	private void ReadIntroText()
	{
		string path = string.Format( "Text/{0}", "introVideo" );
		TextAsset json = Resources.Load<TextAsset>( path );
		string jsonString = json.text;
		_node = JSON.Parse( jsonString );
	}

	public void ReadNextMessage()
	{
		if( _node == null )
		{
			ReadIntroText();
		}

		string text = _node[_currentMessage]["text"][GameplayManager.Instance.Parameters.Language.ToString()].Value;
		_text.text = text;
		_currentMessage++;
	}

	public void ClearMesssage()
	{
		_text.text = string.Empty;
	}

	void Update()
	{
		// GetButton stays true while Validation is held, whereas the mouse checks fire only on the
		// frame of the press.
		if( Input.GetMouseButtonDown( 0 ) || Input.GetMouseButtonDown( 1 ) || Input.GetButton("Validation") ) 
		{
			LoadGame();
		}
	}

	public void LoadGame()
	{
		Application.LoadLevel( Constant.GAME_CHOICE_SCENE );
	}
}
