using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test begins from a new game, the static state as a new process would have it, and plays it
// through the example's scenes and commands; the pixels are the README's.
public abstract class Game {
	StringWriter output = new StringWriter();

	static Dictionary<FieldInfo, object> fresh;

	/// <summary>
	/// Snapshots every writable static field of the game's assembly on first use, then resets them
	/// all before each test.
	/// </summary>
	protected Game () {
		if (fresh == null) {
			// Compiler-generated types, open generics, consts and readonly fields are skipped.
			fresh = new[] { typeof(GameGlobal), typeof(Program) }.SelectMany(t => t.Assembly.GetTypes())
				.Where(t => !t.Name.Contains('<') && !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> field in fresh) {
			object value = field.Value;
			// Objects are replaced by a new instance from the type's parameterless constructor;
			// values, strings and arrays go back to the snapshot.
			field.Key.SetValue(null, value == null || value is ValueType || value is string || value is Array ? value : Activator.CreateInstance(value.GetType()));
		}
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
	}

	// What the last command printed beside the line of what the player sees.
	protected string Printed { get; private set; }

	protected string Run (params string[] commands) {
		string seen = null;
		foreach (string command in commands) {
			// Cleared for each command, so Printed holds only the last command's output.
			output.GetStringBuilder().Clear();
			seen = command == "start" ? Program.Start() : Program.Run(command);
			Printed = output.ToString();
		}
		return seen;
	}

	protected static PlayerController Player {
		get { return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>(); }
	}

	// The next obstacle to reach the bike.
	protected static TubeController Obstacle () {
		return UnityEngine.Object.FindObjectsOfType<TubeController>().Where(t => t.GetComponent<BoxCollider>() != null && t.transform.position.z > -1f)
			.OrderBy(t => t.transform.position.z).First();
	}

	// Turns the next obstacle into the bike's way, and rides on until the score board shows.
	protected string Crash () {
		Obstacle().transform.rotation = Quaternion.identity;
		string seen = "";
		for (int i = 0; i < 100 && !seen.Contains("Your score"); i++) {
			seen = Run("wait 0.1");
		}
		return seen;
	}

	protected static int Score (string seen) {
		// "Score: 42 | High score: 250" gives 42; the seven characters of "Score: " are skipped.
		return int.Parse(seen.Split(" | ").First(s => s.StartsWith("Score: ")).Substring(7));
	}
}
