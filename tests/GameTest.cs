/*
 * Serves as the base class for the game tests; xUnit builds a new instance per test, and the
 * constructor seeds Unity's random generator and starts the program on iPhone with its own
 * temporary data directory, which Dispose deletes. Parallel runs are disabled because Engine,
 * Level1 and Console are shared static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world, a temporary persistentDataPath and the preloader,
/// which loads Level1 as the example builds it.</summary>
public abstract class GameTest : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	protected GameTest() { reset(RuntimePlatform.IPhonePlayer); }

	public void Dispose() { if (Directory.Exists(data)) Directory.Delete(data, true); }

	protected void reset(RuntimePlatform platform)
	{
		// The fixed seed makes spawns repeat from run to run.
		UnityEngine.Random.InitState(7);
		Program.start(data, platform);
	}

	/// <summary>
	/// Press and release fall on separate steps so each frame sees one mouse state.
	/// </summary>
	protected static void tap(float x, float y)
	{
		Engine.SetMouse(true, new Vector3(x, y));
		Engine.Step();
		Engine.SetMouse(false, new Vector3(x, y));
		Engine.Step();
	}

	protected static void run()
	{
		tap(270, 480);
		Engine.Run(1.2f);
	}

	protected static void gameOver()
	{
		run();
		Level1.hero.kill();
		Engine.Run(1.2f);
	}

	protected static string printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The console is restored even if the action throws.
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}
