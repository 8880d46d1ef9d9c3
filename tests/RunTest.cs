using System;
using System.IO;
using System.Linq;

using UnityEngine;

using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Each test is a new run of the example: its own data folder, Steam not running, the stand-ins'
/// lines kept in Log.
/// </summary>
public abstract class RunTest : IDisposable
{
	protected readonly StringWriter Log = new StringWriter();
	readonly string _folder = Directory.CreateTempSubdirectory().FullName;

	protected RunTest()
	{
		Environment.SetEnvironmentVariable( "PERSISTENT_DATA_PATH", _folder );
		Environment.SetEnvironmentVariable( "STEAM_LANGUAGE", null );
		Engine.Log = Log;
	}

	protected static Parameters Settings { get { return GameplayManager.Instance.Parameters; } }

	protected static void Do( params string[] lines )
	{
		foreach( string line in lines )
		{
			Program.Do( line );
		}
	}

	protected static T Find<T>() where T : Component
	{
		return Engine.Objects.Select( o => o.GetComponent<T>() ).First( c => c != null );
	}

	protected static void WriteSave()
	{
		File.WriteAllText( SaveManager.SaveFilePath, "" );
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable( "STEAM_LANGUAGE", null );
		Directory.Delete( _folder, true );
	}
}
