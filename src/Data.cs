using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// The game's data: the achievements and their platform IDs.
/// </summary>
public class Data : MonoBehaviour
{
	#region Members

	public List<Achievement>	Achievements = new List<Achievement>();

	public static Data			Instance;

	#endregion


	#region Monobehaviour

	private void OnEnable()
	{
		Instance = this;
	}

	#endregion
}

/// <summary>
/// An achievement and its IDs on Game Center (also used by Steam) and Google Play.
/// </summary>
[Serializable]
public class Achievement
{
	public AchievementType	Type;
	public string			AppleID;
	public string			GoogleID;
}

public enum AchievementType
{
	FirstTravel,
	FirstContact,
	FirstEnding,
	AllEndings
}
