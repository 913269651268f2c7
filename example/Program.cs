/*
 * Runs a text-driven harness: Start registers two scenes, loads the first and reports what is
 * shown, then each typed line goes through Run, which sets mouse or key state on Input, steps
 * Engine frames and reports again. Input state persists between commands, so a press stays held
 * until a release or click.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The host's part of Unity: loads the game's scenes and feeds it input from typed commands.
public static class Program {
	static string[] sceneNames = { "MenuScene", "InGameScene" };
	const string usage = "commands: click X Y, press X Y, release, hold KEY, let KEY, wait S";

	public static void Main () {
		Console.WriteLine(Start());
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine(Run(line));
		}
	}

	public static string Start () {
		Engine.AddScene(sceneNames[0], Scenes.Menu);
		Engine.AddScene(sceneNames[1], Scenes.InGame);
		Application.LoadLevel(sceneNames[0]);
		Frames(2, false);
		return Seen();
	}

	public static string Run (string command) {
		// A blank line gives no words, so words[0] throws and the catch returns the usage text.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words[0]) {
			case "click":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				// A click spans two frames, the first held and the second released.
				Frames(1, true);
				Frames(1, false);
				break;
			case "press":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				Frames(1, true);
				break;
			case "release":
				Frames(1, false);
				break;
			case "hold":
				Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
				// Passes the current mouse state so that stepping for a key change leaves the
				// mouse as it was.
				Frames(1, Input.mouseHeld);
				break;
			case "let":
				Input.keys.Remove(Enum.Parse<KeyCode>(words[1]));
				Frames(1, Input.mouseHeld);
				break;
			case "wait":
				// Seconds become frames at 60 per second, so "wait 0.5" steps 30 frames and a
				// negative value steps none.
				Frames((int)Math.Round(float.Parse(words[1]) * 60), Input.mouseHeld);
				break;
			default:
				return usage;
			}
		}
		catch (Exception) {
			return usage;
		}
		return Seen();
	}

	static void Frames (int count, bool mouseHeld) {
		// Set once, this state applies to every frame in the batch.
		Input.mouseHeld = mouseHeld;
		for (int i = 0; i < count; i++) {
			Engine.Frame();
		}
	}

	// The loaded scene, every GUIText that shows a text, and every TextMesh in front of the main camera.
	static string Seen () {
		// The loaded level number indexes sceneNames, and that name comes first in the report.
		List<string> seen = new List<string> { sceneNames[Application.loadedLevel] };
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>()) {
			if (text.text != "") {
				seen.Add(text.gameObject.name + ": " + text.text);
			}
		}
		float cameraZ = Camera.main.transform.position.z;
		foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>()) {
			if (text.text != "" && text.transform.position.z > cameraZ) {
				seen.Add(text.gameObject.name + ": " + text.text);
			}
		}
		return string.Join(" | ", seen);
	}
}
