using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part for the game's scripts. It opens the first scene, runs frames
/// of game time and reads one command a line: Type.Method [arg], click [button], wait S, load Scene.
/// The screen is printed after each command and before each scene closes.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.SceneClosing += PrintScreen;
		Start();
		PrintScreen();
		for( string line; !( Engine.QuitAsked && !Engine.Busy ) && ( line = Console.ReadLine() ) != null; )
		{
			if( line.Trim().Length == 0 )
			{
				continue;
			}
			Console.WriteLine( "> " + line );
			try
			{
				Do( line );
			}
			catch( Exception e )
			{
				Console.WriteLine( e.Message );
			}
			PrintScreen();
		}
	}

	/// <summary>
	/// A new run of the game: the scenes registered, the first one opened and settled.
	/// </summary>
	public static void Start()
	{
		Scenes.Register();
		Engine.Start();
		Settle();
	}

	/// <summary>
	/// Runs one command, then at least 0.2 s of game time, and on while a call or a load is waiting.
	/// </summary>
	public static void Do( string line )
	{
		string[] words = line.Trim().Split( ' ', 2, StringSplitOptions.TrimEntries );
		string argument = words.Length > 1 ? words[1] : null;
		switch( words[0] )
		{
		case "click":
			Input.Press( argument ?? "0" );
			break;
		case "wait":
			Engine.Run( float.Parse( argument, CultureInfo.InvariantCulture ) );
			break;
		case "load":
			Application.LoadLevel( argument );
			break;
		default:
			Call( words[0], argument );
			break;
		}
		Settle();
	}

	static void Settle()
	{
		Engine.Run( .2f );
		for( int frames = 1500; Engine.Busy && frames > 0; frames-- )
		{
			Engine.Step();
		}
	}

	/// <summary>
	/// Calls a public method on the active component of that type, as its button would.
	/// </summary>
	static void Call( string target, string argument )
	{
		string[] names = target.Split( '.' );
		Type type = names.Length == 2 ? typeof( MainMenu ).Assembly.GetType( names[0] ) : null;
		if( type == null || !typeof( Component ).IsAssignableFrom( type ) )
		{
			throw new ArgumentException( "Unknown command or type: " + target );
		}
		MethodInfo method = type.GetMethods().FirstOrDefault( m => m.Name == names[1] && m.GetParameters().Length == ( argument == null ? 0 : 1 ) );
		if( method == null )
		{
			throw new ArgumentException( "Unknown method: " + target + ( argument == null ? "()" : "(arg)" ) );
		}
		Component component = Engine.Objects.Where( o => o.activeInHierarchy ).Select( o => o.GetComponent( type ) ).FirstOrDefault( c => c != null );
		if( component == null )
		{
			throw new ArgumentException( "No active " + names[0] + " in this scene." );
		}
		object[] arguments = null;
		if( argument != null )
		{
			Type parameter = method.GetParameters()[0].ParameterType;
			arguments = new[] { parameter.IsEnum ? Enum.Parse( parameter, argument, true ) : Convert.ChangeType( argument, parameter, CultureInfo.InvariantCulture ) };
		}
		method.Invoke( component, BindingFlags.DoNotWrapExceptions, null, arguments, null );
	}

	static void PrintScreen()
	{
		Console.WriteLine( "== " + Engine.SceneName );
		foreach( GameObject gameObject in Engine.Objects.Where( o => o.activeInHierarchy ) )
		{
			foreach( Component component in gameObject.GetComponents<Component>() )
			{
				string shown = component switch
				{
					Text text => "\"" + text.text + "\"",
					Button button => button.interactable ? "button enabled" : "button disabled",
					Slider slider => "slider " + slider.value.ToString( "0.##", CultureInfo.InvariantCulture ),
					Image image => image.sprite != null ? "sprite " + image.sprite.name : "colour " + image.color,
					Animator animator => "animator " + ( animator.State ?? "idle" ),
					AudioSource source => ( source.clip != null ? source.clip.name : "no clip" ) + ", volume " + source.volume.ToString( "0.##", CultureInfo.InvariantCulture ) + ( source.mute ? ", muted" : "" ) + ( source.isPlaying ? ", playing" : ", stopped" ),
					_ => null
				};
				if( shown != null )
				{
					Console.WriteLine( "  " + gameObject.name + ": " + shown );
				}
			}
		}
	}
}
