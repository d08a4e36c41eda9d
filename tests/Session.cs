using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game started through the example as its README starts it, with a prefs file and seed of its
// own, keeping what it prints.
public sealed class Session : IDisposable {
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	public readonly string prefsPath = Path.Combine(Path.GetTempPath(), "clockgame-" + Guid.NewGuid() + ".prefs");
	Game game;

	public Session (string prefs = "", int seed = 1) {
		File.WriteAllText(prefsPath, prefs.Replace(' ', '\n'));
		Console.SetOut(output);
		Restart(seed);
	}

	// A new launch on the same prefs file; returns what it printed.
	public string Restart (int seed = 1) {
		int start = output.GetStringBuilder().Length;
		if (game != null) {
			game.Quit();
		}
		game = new Game(prefsPath, seed);
		return output.ToString().Substring(start);
	}

	public string Log {
		get { return output.ToString(); }
	}

	// Runs the commands and returns what they printed.
	public string Do (params string[] commands) {
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands) {
			game.Do(command);
		}
		return output.ToString().Substring(start);
	}

	public static GameObject Get (string name) {
		return EngineHost.Objects.First(o => o.name == name);
	}

	public static string Text (string name) {
		return Get(name).GetComponent<TextMesh>().text;
	}

	public static string Sprite (string name) {
		return Get(name).GetComponent<SpriteRenderer>().sprite.name;
	}

	public static int Pref (string key) {
		return PlayerPrefs.GetInt(key, -1);
	}

	// The target the scene rolled last, from its own log line.
	public int[] Target () {
		Match last = Regex.Matches(Log, @"AM/PM =  (\d), hFinal = (\d+), mFinal = (\d+)").Cast<Match>().Last();
		return new[] { int.Parse(last.Groups[1].Value), int.Parse(last.Groups[2].Value), int.Parse(last.Groups[3].Value) };
	}

	public void Dispose () {
		Input.TurnOnUserInteraction();
		Console.SetOut(console);
		File.Delete(prefsPath);
	}
}
