using System;

using UnityEngine.UI;

/// <summary>
/// Asks the player to confirm an action.
/// </summary>
public class PopupConfirm : Popup
{
	#region Members

	public Text		Text;

	// Internal 
	Action			_action;

	#endregion


	/// <summary>
	/// Shows the text; the action runs only if the player confirms.
	/// </summary>
	public void Show( string text, Action action )
	{
		Text.text = text;
		_action = action;
		Show();
	}

	/// <summary>
	/// The confirm button: runs the action and closes the popup.
	/// </summary>
	public void Confirm()
	{
		_action();
		Hide();
	}
}
