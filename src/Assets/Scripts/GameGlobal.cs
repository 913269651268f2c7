using UnityEngine;

// The state that the scripts share across scenes.
public static class GameGlobal {
	public static float playerSpeed = -0.6f;
	public static float playerAccel = -0.005f;
	public static bool HyperMode;
	public static bool WarpDrive;
	public static bool warpActive;
	public static bool gameOver;
	public static bool gamePaused;
	public static bool thirdPerson;
	public static bool removeWarning;
	public static float currentSpeed;
	public static int failCounter;
	public static int maxFailCount = 3;
	public static int finalScore;
	public static Quaternion tubeRotation = Quaternion.identity;
	public static string moreGamesURL = "http://www.samplearcade.example/games";

	// The pipes go from blue to cyan, green, yellow, red, magenta and back to blue, one stage every 5 seconds.
	public static int colorStage {
		// At Time.time 32, 32 / 5 gives 6, and 6 % 6 gives stage 0.
		get { return (int)(Time.time / 5f) % 6; }
	}

	public static float colorTimer {
		// How far through the current stage, from 0 up to just below 1; at 32 seconds it is 0.4.
		get { return Time.time % 5f / 5f; }
	}
}
