// Stand-in for the Unity engine's running part, not Unity's code: the build's scene list, scene
// loading, frames in simulated game time with the lifecycle calls, Invoke, coroutines and animation
// events; and the engine services that src/ calls (Application, Time, Input, Screen, PlayerPrefs,
// Resources, Debug, Social). What a service or the system does is printed to Engine.Log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Runs the scenes that the program registers, one fixed frame at a time.
	/// </summary>
	public static class Engine
	{
		class Pending
		{
			public int Frame;
			public float At;
			public Component Owner;
			public Action Run;
			public bool Coroutine;
		}

		public const float FrameTime = .02f;

		/// <summary>
		/// The build's scene list: each scene's name and the code that builds its objects.
		/// </summary>
		public static readonly List<(string Name, Action Build)> Scenes = new List<(string, Action)>();
		public static TextWriter Log = Console.Out;
		public static string SceneName { get; private set; }
		public static bool QuitAsked { get; internal set; }
		public static float Now { get; private set; }
		public static int Frame { get; private set; }

		/// <summary>
		/// Raised before the open scene's objects are replaced by the next scene's.
		/// </summary>
		public static event Action SceneClosing;

		static readonly List<GameObject> _objects = new List<GameObject>();
		static readonly List<Pending> _pending = new List<Pending>();
		static string _nextScene;
		static AsyncOperation _async;
		static bool _opened;

		public static IReadOnlyList<GameObject> Objects { get { return _objects; } }

		/// <summary>
		/// A delayed call, a coroutine, an animation event, a scene load or a new scene's Start is waiting.
		/// </summary>
		public static bool Busy { get { return _pending.Count > 0 || _nextScene != null || _async != null || _opened; } }

		/// <summary>
		/// Starts a new run: no object and no sign-in, the saved preferences read again, the first
		/// scene opened.
		/// </summary>
		public static void Start()
		{
			foreach( GameObject gameObject in _objects )
			{
				gameObject.Destroyed = true;
			}
			_objects.Clear();
			_pending.Clear();
			_nextScene = null;
			_async = null;
			SceneName = null;
			Now = 0f;
			QuitAsked = false;
			Social.localUser = new LocalUser();
			PlayerPrefs.Reload();
			Open( Scenes[0].Name );
		}

		/// <summary>
		/// Runs one frame: Start where due, Update, then the delayed calls that are due, then a
		/// requested scene load.
		/// </summary>
		public static void Step()
		{
			Frame++;
			MonoBehaviour[] behaviours = _objects.Where( o => o.activeInHierarchy ).SelectMany( o => o.GetComponents<MonoBehaviour>() ).Where( b => b.enabled ).ToArray();
			foreach( MonoBehaviour behaviour in behaviours.Where( b => !b.Started ) )
			{
				behaviour.Started = true;
				behaviour.Call( "Start" );
			}
			_opened = false;
			foreach( MonoBehaviour behaviour in behaviours )
			{
				behaviour.Call( "Update" );
			}
			foreach( Pending pending in _pending.Where( p => p.Frame < Frame && p.At <= Now ).ToArray() )
			{
				if( _pending.Remove( pending ) && pending.Owner != null )
				{
					pending.Run();
				}
			}
			if( _async != null )
			{
				_async.progress = .9f;
				if( _async.allowSceneActivation )
				{
					_async.progress = 1f;
					_nextScene = _async.Scene;
					_async = null;
				}
			}
			Now += FrameTime;
			if( _nextScene != null )
			{
				string scene = _nextScene;
				_nextScene = null;
				Open( scene );
			}
		}

		/// <summary>
		/// Runs frames for the given seconds of game time.
		/// </summary>
		public static void Run( float seconds )
		{
			for( int frames = (int)Math.Ceiling( seconds / FrameTime ); frames > 0; frames-- )
			{
				Step();
			}
		}

		internal static void Add( GameObject gameObject )
		{
			_objects.Add( gameObject );
		}

		internal static void Load( string scene, AsyncOperation async = null )
		{
			if( !Scenes.Exists( s => s.Name == scene ) )
			{
				throw new ArgumentException( "No scene named " + scene + " in the build." );
			}
			if( async == null )
			{
				_nextScene = scene;
			}
			else
			{
				async.Scene = scene;
				_async = async;
			}
		}

		internal static void Schedule( Component owner, float delay, Action run, bool coroutine )
		{
			_pending.Add( new Pending { Frame = Frame, At = Now + delay, Owner = owner, Run = run, Coroutine = coroutine } );
		}

		internal static void StopCoroutines( Component owner )
		{
			_pending.RemoveAll( p => p.Coroutine && ReferenceEquals( p.Owner, owner ) );
		}

		/// <summary>
		/// Calls OnEnable on the scripts of an object that has become active, and of those under it.
		/// </summary>
		internal static void Enable( GameObject gameObject )
		{
			foreach( MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>() )
			{
				behaviour.Call( "OnEnable" );
			}
			foreach( Transform child in gameObject.transform.Children.Where( c => c.gameObject.activeSelf ) )
			{
				Enable( child.gameObject );
			}
		}

		static void Open( string scene )
		{
			if( SceneName != null )
			{
				SceneClosing?.Invoke();
			}
			foreach( GameObject gameObject in _objects.ToArray() )
			{
				if( !gameObject.transform.root.gameObject.Kept )
				{
					gameObject.Destroyed = true;
					_objects.Remove( gameObject );
				}
			}
			_pending.RemoveAll( p => p.Owner == null );
			SceneName = scene;
			_opened = true;
			int kept = _objects.Count;
			Scenes.Find( s => s.Name == scene ).Build();
			foreach( GameObject gameObject in _objects.Skip( kept ).Where( o => o.transform.parent is null && o.activeSelf ).ToArray() )
			{
				Enable( gameObject );
			}
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>
		/// The folder of saved data: the setting PERSISTENT_DATA_PATH, else a folder of the user's.
		/// </summary>
		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable( "PERSISTENT_DATA_PATH" ) ?? Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), "Game" ); }
		}

		public static void LoadLevel( int index )
		{
			Engine.Load( Engine.Scenes[index].Name );
		}

		public static void LoadLevel( string name )
		{
			Engine.Load( name );
		}

		public static AsyncOperation LoadLevelAsync( string name )
		{
			AsyncOperation async = new AsyncOperation();
			Engine.Load( name, async );
			return async;
		}

		public static void Quit()
		{
			Engine.QuitAsked = true;
			Debug.Log( "Application: quit asked" );
		}

		public static void OpenURL( string url )
		{
			Debug.Log( "Application: open URL " + url );
		}
	}

	public static class Time
	{
		public static float realtimeSinceStartup { get { return Engine.Now; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Input
	{
		static string _button;
		static int _frame;

		/// <summary>
		/// Set by the program: a mouse button ("0", "1") or a named button is down in the next frame.
		/// </summary>
		public static void Press( string button )
		{
			_button = button;
			_frame = Engine.Frame + 1;
		}

		public static bool GetMouseButtonDown( int button )
		{
			return GetButton( button.ToString( CultureInfo.InvariantCulture ) );
		}

		public static bool GetButton( string buttonName )
		{
			return _frame == Engine.Frame && _button == buttonName;
		}
	}

	public static class Screen
	{
		static int _sleepTimeout = SleepTimeout.SystemSetting;

		public static int sleepTimeout
		{
			get { return _sleepTimeout; }
			set
			{
				_sleepTimeout = value;
				Debug.Log( "Screen: sleep " + ( value == SleepTimeout.NeverSleep ? "never" : "by the system's setting" ) );
			}
		}

		/// <summary>
		/// The display's resolutions.
		/// </summary>
		public static Resolution[] resolutions { get; } =
		{
			new Resolution { width = 1280, height = 720 },
			new Resolution { width = 1600, height = 900 },
			new Resolution { width = 1920, height = 1080 }
		};

		public static Resolution currentResolution { get; private set; } = resolutions[2];

		public static void SetResolution( int width, int height, bool fullscreen )
		{
			currentResolution = new Resolution { width = width, height = height };
			Debug.Log( "Screen: resolution " + width + " x " + height + ( fullscreen ? ", full screen" : "" ) );
		}
	}

	/// <summary>
	/// Saved preferences, kept in a file under Application.persistentDataPath.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> _values;

		static string FilePath { get { return Path.Combine( Application.persistentDataPath, "PlayerPrefs.json" ); } }

		internal static void Reload()
		{
			_values = File.Exists( FilePath ) ? JsonSerializer.Deserialize<Dictionary<string, string>>( File.ReadAllText( FilePath ) ) : new Dictionary<string, string>();
		}

		public static bool HasKey( string key )
		{
			return _values.ContainsKey( key );
		}

		public static int GetInt( string key )
		{
			return _values.TryGetValue( key, out string value ) ? int.Parse( value, CultureInfo.InvariantCulture ) : 0;
		}

		public static float GetFloat( string key )
		{
			return _values.TryGetValue( key, out string value ) ? float.Parse( value, CultureInfo.InvariantCulture ) : 0f;
		}

		public static void SetInt( string key, int value )
		{
			_values[key] = value.ToString( CultureInfo.InvariantCulture );
		}

		public static void SetFloat( string key, float value )
		{
			_values[key] = value.ToString( CultureInfo.InvariantCulture );
		}

		public static void Save()
		{
			Directory.CreateDirectory( Application.persistentDataPath );
			File.WriteAllText( FilePath, JsonSerializer.Serialize( _values ) );
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Loads a text file shipped under Resources/ by its path without extension; null when none.
		/// </summary>
		public static T Load<T>( string path ) where T : Object
		{
			string folder = Path.Combine( AppContext.BaseDirectory, "Resources", Path.GetDirectoryName( path ) );
			string[] files = Directory.Exists( folder ) ? Directory.GetFiles( folder, Path.GetFileName( path ) + ".*" ) : Array.Empty<string>();
			return files.Length == 0 ? null : new TextAsset { name = Path.GetFileName( path ), text = File.ReadAllText( files[0] ) } as T;
		}
	}

	public static class Debug
	{
		public static void Log( object message )
		{
			Engine.Log.WriteLine( message );
		}
	}

	/// <summary>
	/// Sign-in and achievements of the platform: a stand-in that signs in and prints what it is asked.
	/// </summary>
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();

		public static void ReportProgress( string achievementID, double progress, Action<bool> callback )
		{
			Debug.Log( "Social: progress " + progress + " on " + achievementID );
			callback?.Invoke( true );
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log( "Social: achievements shown" );
		}
	}

	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate( Action<bool> callback )
		{
			authenticated = true;
			Debug.Log( "Social: signed in" );
			callback?.Invoke( true );
		}
	}
}
