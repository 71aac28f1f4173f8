using System;
using System.IO;
using UnityEngine;

// The engine stand-in is static: one test at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the game as freshly installed, through the example host's scenes and commands.</summary>
public abstract class Game
{
	protected Game ()
	{
		GameManager.instance = new GameManager ();
		Host.Start ();
	}

	protected static void Play (params string[] commands)
	{
		foreach (var command in commands)
			Host.Run (command);
	}

	/// <summary>Plays the commands and gives what the game printed meanwhile.</summary>
	protected static string Printed (params string[] commands)
	{
		var console = Console.Out;
		var printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			Play (commands);
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	protected static bool Shown (string name) => Host.Find (name).activeSelf;

	protected static T Get<T> (string name) => Host.Find (name).GetComponent<T> ();
}
