using UnityEngine;

/// <summary>
/// The game scene's view.
/// </summary>
public class View : MonoBehaviour
{
	#region Members

	public static View	Instance;

	#endregion


	#region Monobehaviour

	private void OnEnable()
	{
		Instance = this;
	}

	#endregion
}
