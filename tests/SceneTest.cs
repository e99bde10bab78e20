/*
 * Gives each test a fresh capture of console output and resets timeScale to 1, then drives the
 * example's Open, Run and Find so tests can read the printed log; parallel runs are off because
 * the engine, console and preferences are static.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through its own commands and reads what they print.</summary>
public abstract class SceneTest {

	readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Console.SetOut(output);
		Time.timeScale = 1;
	}

	protected static void Open(string scene)
	{
		Program.Open(scene);
	}

	protected string Run(params string[] lines)
	{
		output.GetStringBuilder().Clear();
		foreach (string line in lines)
			Program.Run(line);
		return output.ToString();
	}

	protected static GameObject Find(string name)
	{
		return Program.Find(name);
	}
}
