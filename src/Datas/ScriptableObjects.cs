/*
 * Declares asset types that hold only inspector-assigned references and values. These cover
 * rendering assets, fonts, icons, prefabs, colours, ending views and layout parameters; sound
 * effects and music; and per-ship prefabs. Each derives from ResourceReferenceContainerSO and has
 * no methods of its own, so other code reads the fields directly. Some entries are plain Unity
 * asset references (Sprite, Font, AudioClip), while others go through ResourceReference wrapper
 * types.
 */
using System;

using Datas;

using UnityEngine;

/// <summary>
/// Rendering assets read by other code; the Header attributes only group the fields in the
/// inspector.
/// </summary>
public class RenderingReferenceData : ResourceReferenceContainerSO
{
	#region Members

	public RenderingPlanet3D	RenderingEarth;
	public Font					NormalFont;
	/// <summary>
	/// A second font is kept for Russian text, alongside the normal one.
	/// </summary>
	public Font					RussianFont;
	public Material				InvertCurrentImageColor;
	public Material				DefaultDiffuse;
	
	[Header("Sprites")]
	public Sprite				RedStarIcon;
	public Sprite				YellowStarIcon;
	public Sprite				BlueStarIcon;
	public Sprite				WhiteStarIcon;
	public Sprite				BlackHoleIcon;
	public Sprite				GainFuelIcon;
	public Sprite				GainOxygenIcon;
	public Sprite				GainHullIcon;
	public Sprite				LostFuelIcon;
	public Sprite				LostOxygenIcon;
	public Sprite				LostHullIcon;
	public Sprite				WordIcon;
	public Sprite				WarpedIcon;
	public Sprite				ForgetAllIcon;
	/// <summary>
	/// Unlike the sprites around it, this one goes through a ResourceReferenceSprite wrapper
	/// instead of a direct Sprite reference.
	/// </summary>
	public ResourceReferenceSprite BlackHoleBackground;
	public Sprite				ButtonEmptyLeft;

	[Header("Prefabs")]
	public ResourceReferencePrefab PrefabStar;
	public ResourceReferencePrefab Dot;
	public ResourceReferencePrefab PrefabPlanet;
	public ResourceReferencePrefab PrefabButton;
	public ResourceReferencePrefab PrefabAdadonnedShip;
	public ResourceReferencePrefab PrefabSpaceStation;
	public ResourceReferencePrefab PrefabTextValue;
	public ResourceReferencePrefab PrefabResourceItem;
	public ResourceReferencePrefab PrefabTechnologyItem;
	public ResourceReferencePrefab PrefabSynergyIcon;
	public ResourceReferencePrefab PrefabTechnologyBar;
	public ResourceReferencePrefab PrefabBrokenSlotItem;
	public ResourceReferencePrefab PrefabAdventureResultValueBar;
	public ResourceReferencePrefab PrefabResourceQuantity;

	/// <summary>
	/// Colours left unassigned default to (0,0,0,0), which is fully transparent black.
	/// </summary>
	[Header("Colors")]
	public Color				BlackHoleColor;
	public Color				ColorNoProblem;
	public Color				ColorWarning;
	public Color				ColorProblem;
	public Color				ColorDeactivate;
	public Color 				Green;
	public Color				Red;
	public Color				Grey;

	/// <summary>
	/// One view configuration for each beacon colour, one for each ending colour, and one for game
	/// over.
	/// </summary>
	[Header("Views")]
	public ResourceReferenceViewConfiguration PrefabNightBeaconGreen;
	public ResourceReferenceViewConfiguration PrefabFirstContactBlue;
	public ResourceReferenceViewConfiguration PrefabLegacyRed;
	public ResourceReferenceViewConfiguration PrefabSOSYellow;
	public ResourceReferenceViewConfiguration PrefabGreenEnding;
	public ResourceReferenceViewConfiguration PrefabBlueEnding;
	public ResourceReferenceViewConfiguration PrefabRedEnding;
	public ResourceReferenceViewConfiguration PrefabYellowEnding;
	public ResourceReferenceViewConfiguration PrefabGameOver;

	/// <summary>
	/// These initializers are only defaults; values saved on the asset in the inspector replace
	/// them. The mobile defaults are larger: font size 35 against 25, and scale 1 against 0.5.
	/// </summary>
	[Header("Parameters")]
	public int					FontSizeMobile = 35;
	public int					FontSizeComputer = 25;
	public float				ScaleComputer = .5f;
	public float				ScaleMobile = 1.0f;
	#endregion    
}

/// <summary>
/// Audio assets: sound effects go through ResourceReferenceAudioClip wrappers, while music tracks
/// are direct AudioClip references.
/// </summary>
public class SoundReferenceData : ResourceReferenceContainerSO
{
	#region Members

	[Header("Sound FX")]
	public ResourceReferenceAudioClip AlienDialogue   ;
	public ResourceReferenceAudioClip ButtonPush      ;
	public ResourceReferenceAudioClip Cancel          ;
	public ResourceReferenceAudioClip Close           ;
	public ResourceReferenceAudioClip Craft           ;
	public ResourceReferenceAudioClip Dismantle       ;
	public ResourceReferenceAudioClip Drill           ;
	public ResourceReferenceAudioClip Equipment       ;
	public ResourceReferenceAudioClip Fuel            ;
	public ResourceReferenceAudioClip GrabResource    ;
	public ResourceReferenceAudioClip Hull            ;
	public ResourceReferenceAudioClip Omega           ;
	public ResourceReferenceAudioClip Orbit           ;
	public ResourceReferenceAudioClip Probe           ;
	public ResourceReferenceAudioClip ReleaseResource ;
	public ResourceReferenceAudioClip Repair          ;
	public ResourceReferenceAudioClip Reward          ;
	public ResourceReferenceAudioClip Shocked         ;
	public ResourceReferenceAudioClip SpaceTravel     ;
	public ResourceReferenceAudioClip Tab             ;
	public ResourceReferenceAudioClip TechWin         ;
	public ResourceReferenceAudioClip Terraform       ;
	public ResourceReferenceAudioClip TouchCube       ;
	public ResourceReferenceAudioClip TouchStar       ;
	public ResourceReferenceAudioClip TouchPlanet     ;
	public ResourceReferenceAudioClip Vital           ;
	public ResourceReferenceAudioClip Warning         ;

	[Header("Music")]
	public AudioClip	GameplayMusic;
	public AudioClip	GameOverMusic;
	public AudioClip	AmbienceMusic;
	public AudioClip	CinematicMusic;
	public AudioClip	EnemiesMusic;
	public AudioClip	EndingMusic;
	/// <summary>
	/// Holds a Playlist rather than a single clip, unlike the other music fields.
	/// </summary>
	public Playlist		GardenPlaylist;

	#endregion    
}

namespace Datas
{
	/// <summary>
	/// Pairs a SpaceShipType with its full-size and mini prefab references.
	/// </summary>
	[Serializable]
	public class SpaceShipData : ResourceReferenceContainerSO
	{
		public SpaceShipType		Type;
		public ResourceReferencePrefab PrefabSpaceShip;
		public ResourceReferencePrefab PrefabMiniSpaceShip;
	}
}
