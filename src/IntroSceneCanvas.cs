/*
 * Runs the text intro. On start it plays the intro music, parses the JSON at Resources/Text/intro
 * and shows message 0. Each ReadNextMessage call shows the next entry in the current language and
 * advances the counter, while NextMessage only fires the Show animation trigger. Skipping, or
 * reaching the seventh message, starts the zoom-out animation, and LoadGameChoice opens the game
 * choice scene.
 */
using System;

using SimpleJSON;

using UnityEngine;
using UnityEngine.UI;

public class IntroSceneCanvas : MonoBehaviour
{
	#region UI

	[Serializable]
	public class UI
	{
		public Transform	ToolTip;
		public Text			Text;
		public Animator		Animator;
		public Animator		AnimatorZoomOut;
		public Transform	Panel;
	}
	#endregion  

	#region Members
	
	// References
	public UI					ui;
	public AudioClip			IntroMusic;

	// Internal
	int							_currentMessage;
	JSONNode					_node;

	public static IntroSceneCanvas Instance;

	#endregion


	#region Monobehaviour

	void OnEnable()
	{
		Instance = this;
	}

	void Start()
	{
		PlayIntroMusic();
		// Must run before ReadNextMessage, which indexes the parsed node.
		ReadIntroText();

		_currentMessage = 0;
		ReadNextMessage();
	}

	void PlayIntroMusic()
	{
		if( Audio.Instance != null )
		{
			Audio.Instance.PlayMusic( IntroMusic, 2, true );
		}
	}

	void ReadIntroText()
	{
		string path = string.Format( "Text/{0}", "intro" );
		TextAsset json = Resources.Load<TextAsset>( path );
		string jsonString = json.text;
		_node = JSON.Parse( jsonString );
	}

	public void NextMessage()
	{
		ui.Animator.SetTrigger( "Show" );
	}

	public void ReadNextMessage()
	{
		// The language key is the Language enum name; for example, Language.fr reads
		// _node[i]["text"]["fr"].
		string text = _node[_currentMessage]["text"][GameplayManager.Instance.Parameters.Language.ToString()].Value;
		ui.Text.text = text;
		_currentMessage++;

		// Once the seventh message has been shown (counter now 7), the zoom-out starts and the
		// tooltip is hidden.
		if( _currentMessage == 7 )
		{
			ui.AnimatorZoomOut.SetTrigger( "ZoomOut" );
			ui.ToolTip.gameObject.SetActive( false );
		}
	}

	public void SkipIntroScene()
	{
		ui.AnimatorZoomOut.SetTrigger( "ZoomOut" );
	}

	public void LoadGameChoice()
	{
		Application.LoadLevel( Constant.GAME_CHOICE_SCENE );
	}
	#endregion

}
