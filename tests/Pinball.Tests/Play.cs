/*
 * Base class for the scene tests. The constructor points PlayerPrefs at a fresh file, sends the
 * engine log to this test's writer, resets the static quit and time-scale state, and then calls
 * Player.Start with the scene. Helpers feed typed lines to Player.Run and read the log or objects
 * by name.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes as the player program builds them, from its typed lines, with PlayerPrefs of
/// the test's own.
/// </summary>
public abstract class Play
{
	readonly StringWriter log = new StringWriter();

	protected Play(int scene = 1)
	{
		// A new file name per test makes PlayerPrefs reload empty, because its path no longer
		// matches the one it loaded from.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Engine.Output = log;
		Engine.Quitting = false;
		// Time.timeScale is static, so a value left by an earlier test would carry over.
		Time.timeScale = 1f;
		Player.Start(scene);
	}

	protected void Do(params string[] lines)
	{
		foreach (var line in lines) Player.Run(line);
	}

	protected string Log { get { return log.ToString(); } }

	protected void Forget() { log.GetStringBuilder().Clear(); }

	/// <summary>
	/// This counts non-overlapping occurrences. For example, "ab ab" split on "ab" gives 3 pieces,
	/// which is 2.
	/// </summary>
	protected int Count(string text) { return Log.Split(text).Length - 1; }

	protected void GameOver() { Do("enter Dead", "enter Dead", "enter Dead", "wait 3.5"); }

	protected static GameObject Obj(string name) { return Engine.FindAny(name); }

	protected static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }

	protected static bool Shown(string name) { return Obj(name).activeInHierarchy; }

	protected static int Score { get { return Get<ScoreLabel>("ScoreLabel").Score; } }

	protected static int Lives { get { return Get<Balls>("Balls").Lives; } }

	protected static Rigidbody Ball { get { return Get<Rigidbody>("BallMain"); } }

	protected void Round() { Do("press PlayButton", "release PlayButton"); }
}
