// Stand-in for the Unity engine's object model (UnityEngine), not Unity's code: objects, components,
// the lifecycle calls that the engine makes, and the plain types that src/ uses. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of the engine's objects; a destroyed object compares equal to null, as in the engine.
	/// </summary>
	public class Object
	{
		public string name;

		internal virtual bool IsDestroyed { get { return false; } }

		/// <summary>
		/// Copies an object, such as a settings asset.
		/// </summary>
		public static T Instantiate<T>( T original ) where T : Object
		{
			return (T)original.MemberwiseClone();
		}

		/// <summary>
		/// Keeps the target's root object when another scene is loaded.
		/// </summary>
		public static void DontDestroyOnLoad( Object target )
		{
			( target as GameObject ?? ( (Component)target ).gameObject ).transform.root.gameObject.Kept = true;
		}

		public static bool operator ==( Object a, Object b )
		{
			bool aNull = a is null || a.IsDestroyed;
			bool bNull = b is null || b.IsDestroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals( a, b );
		}

		public static bool operator !=( Object a, Object b )
		{
			return !( a == b );
		}

		public override bool Equals( object other )
		{
			return ReferenceEquals( this, other );
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class ScriptableObject : Object
	{
	}

	/// <summary>
	/// An object of the open scene, with its components and its place under a parent.
	/// </summary>
	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> Components = new List<Component>();
		internal bool Kept;
		internal bool Destroyed;
		bool _active = true;

		/// <summary>
		/// Creates the object in the open scene, under parent when one is given.
		/// </summary>
		public GameObject( string name, GameObject parent = null )
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if( parent is not null )
			{
				transform.parent = parent.transform;
				parent.transform.Children.Add( transform );
			}
			Engine.Add( this );
		}

		internal override bool IsDestroyed { get { return Destroyed; } }

		public bool activeSelf { get { return _active; } }

		public bool activeInHierarchy { get { return _active && ( transform.parent is null || transform.parent.gameObject.activeInHierarchy ); } }

		public void SetActive( bool value )
		{
			bool wasActive = activeInHierarchy;
			_active = value;
			if( !wasActive && activeInHierarchy )
			{
				Engine.Enable( this );
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			Components.Add( component );
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent( typeof( T ) );
		}

		public Component GetComponent( Type type )
		{
			return Components.Find( type.IsInstanceOfType );
		}

		public T[] GetComponents<T>() where T : Component
		{
			return Components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Calls the named method on each component of this object that has it.
		/// </summary>
		public bool SendMessage( string methodName )
		{
			bool received = false;
			foreach( Component component in Components.ToArray() )
			{
				received |= component.Call( methodName );
			}
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		internal override bool IsDestroyed { get { return gameObject.Destroyed; } }

		/// <summary>
		/// Calls the named method on this object and on the active objects under it.
		/// </summary>
		public void BroadcastMessage( string methodName, SendMessageOptions options )
		{
			if( !Broadcast( transform, methodName ) && options == SendMessageOptions.RequireReceiver )
			{
				throw new MissingMethodException( gameObject.name, methodName );
			}
		}

		static bool Broadcast( Transform transform, string methodName )
		{
			bool received = transform.gameObject.activeInHierarchy && transform.gameObject.SendMessage( methodName );
			foreach( Transform child in transform.Children.ToArray() )
			{
				received |= Broadcast( child, methodName );
			}
			return received;
		}

		/// <summary>
		/// Calls a method without parameters by name, private ones too, as the engine does.
		/// </summary>
		internal bool Call( string methodName )
		{
			for( Type type = GetType(); type != typeof( Component ); type = type.BaseType )
			{
				MethodInfo method = type.GetMethod( methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null );
				if( method != null )
				{
					method.Invoke( this, BindingFlags.DoNotWrapExceptions, null, null, null );
					return true;
				}
			}
			return false;
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		internal readonly List<Transform> Children = new List<Transform>();

		public Transform root { get { return parent is null ? this : parent.root; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// A script: the engine calls its OnEnable, Start (before the first Update) and Update.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool Started;

		public void Invoke( string methodName, float time )
		{
			Engine.Schedule( this, time, () => Call( methodName ), false );
		}

		/// <summary>
		/// Runs the routine up to its first yield now, and on from each yield in a later frame.
		/// </summary>
		public void StartCoroutine( IEnumerator routine )
		{
			if( routine.MoveNext() )
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Engine.Schedule( this, wait == null ? 0f : wait.Seconds, () => StartCoroutine( routine ), true );
			}
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines( this );
		}
	}

	/// <summary>
	/// Plays states and triggers; a state that the scene gives an event calls that method on this
	/// object once it has played.
	/// </summary>
	public class Animator : Behaviour
	{
		/// <summary>
		/// The last state or trigger played.
		/// </summary>
		public string State;
		readonly Dictionary<string, (string Method, float Length)> _events = new Dictionary<string, (string, float)>();

		/// <summary>
		/// Set by the scene: when state plays, method is called after length seconds.
		/// </summary>
		public void AddEvent( string state, string method, float length )
		{
			_events[state] = ( method, length );
		}

		public void SetTrigger( string name )
		{
			Play( name );
		}

		public void Play( string stateName )
		{
			State = stateName;
			if( gameObject.activeInHierarchy && _events.TryGetValue( stateName, out var animationEvent ) )
			{
				Engine.Schedule( this, animationEvent.Length, () => gameObject.SendMessage( animationEvent.Method ), false );
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public record struct Color( float r, float g, float b, float a = 1f )
	{
		public static Color black { get { return new Color( 0f, 0f, 0f ); } }
		public static Color white { get { return new Color( 1f, 1f, 1f ); } }
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public class WaitForSeconds
	{
		internal readonly float Seconds;

		public WaitForSeconds( float seconds )
		{
			Seconds = seconds;
		}
	}

	/// <summary>
	/// A scene loading in the background: progress stops at 0.9 until activation is allowed.
	/// </summary>
	public class AsyncOperation
	{
		public float progress;
		public bool allowSceneActivation = true;
		internal string Scene;
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute( string header )
		{
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute( float min, float max )
		{
		}
	}
}
