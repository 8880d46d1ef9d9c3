using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Keeps the popups that are open.
/// </summary>
public class PopupManager : MonoBehaviour
{
	#region Members

	public List<Popup>			Popups = new List<Popup>();

	public static PopupManager	Instance;

	#endregion


	#region Monobehaviour

	private void OnEnable()
	{
		Instance = this;
	}

	#endregion
}
