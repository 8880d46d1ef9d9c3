using UnityEngine;

/// <summary>
/// A panel that shows over the screen; a shown popup stands in PopupManager.Popups until it is hidden.
/// </summary>
public class Popup : MonoBehaviour
{
	/// <summary>
	/// Whether the popup is shown.
	/// </summary>
	public bool IsVisible
	{
		get { return gameObject.activeSelf; }
	}

	/// <summary>
	/// Shows this instance.
	/// </summary>
	public virtual void Show()
	{
		gameObject.SetActive( true );
		PopupManager.Instance.Popups.Add( this );
	}

	/// <summary>
	/// Hides this instance.
	/// </summary>
	public virtual void Hide()
	{
		gameObject.SetActive( false );
		PopupManager.Instance.Popups.Remove( this );
	}
}
