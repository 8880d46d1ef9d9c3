using UnityEngine;

namespace Datas
{
	/// <summary>
	/// An asset of references to the game's resources.
	/// </summary>
	public class ResourceReferenceContainerSO : ScriptableObject
	{
	}

	public class ResourceReferenceSprite
	{
	}

	public class ResourceReferencePrefab
	{
	}

	public class ResourceReferenceViewConfiguration
	{
	}

	public class ResourceReferenceAudioClip
	{
	}

	public class RenderingPlanet3D
	{
	}

	public class Playlist
	{
	}

	public enum SpaceShipType
	{
	}
}
