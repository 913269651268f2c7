/*
 * Builds the game's menu and in-game scenes in code. Each public method creates every object of
 * its scene at a world position, adds engine components and the game's scripts, and links the
 * scripts by setting their public fields. Small helpers do the repeated parts: a tagged object, a
 * child offset from a parent, a thin box a camera ray can pick, a text mesh, and a renderer with a
 * material of its own. A behaviour gets Awake and OnEnable as soon as it is added to a non-prefab
 * object, so any field set afterwards here is first in place for Start, which the engine sends in
 * its next frame.
 */
using UnityEngine;

// The game's two scenes, built in code from its scripts with the values that the scene files would hold.
// Art and sound are blank placeholders named after what they stand for. Seen from the camera, one world
// unit is 100 pixels: the README gives the pixel of each button.
public static class Scenes {
	static GameObject Thing (string name, string tag, float x, float y, float z) {
		GameObject thing = new GameObject(name) { tag = tag };
		thing.transform.position = new Vector3(x, y, z);
		return thing;
	}

	/// <summary>
	/// The parent is set before localPosition. The engine adds a child's local position to its
	/// parent's position without turning or scaling it, so a pause-panel child at (-0.5, -0.05)
	/// sits at (-0.5, -0.05, -50) and moves with the panel.
	/// </summary>
	static GameObject Child (string name, string tag, GameObject parent, float x, float y) {
		GameObject child = new GameObject(name) { tag = tag };
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, 0);
		return child;
	}

	/// <summary>
	/// The box is 0.1 deep and sized in world units, so at 100 pixels a unit a 1.6 by 0.4 button
	/// covers 160 by 40 pixels. A ray picks the nearest box whose width and height contain it.
	/// </summary>
	static GameObject Button (GameObject button, float width, float height) {
		button.AddComponent<BoxCollider>().size = new Vector3(width, height, 0.1f);
		return button;
	}

	static TextMesh Text (GameObject thing, string text) {
		TextMesh mesh = thing.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static void Paint (GameObject thing, string material, Color color) {
		thing.AddComponent<Renderer>().material = new Material { name = material, color = color };
	}

	public static void Menu () {
		Thing("Main Camera", "MainCamera", 0, 0, -10).AddComponent<Camera>();
		Button(Thing("Normal Mode", "NormalMode", 0, 0.9f, 0), 1.6f, 0.4f);
		Button(Thing("Hyper Mode", "HyperMode", 0, 0.3f, 0), 1.6f, 0.4f);
		Button(Thing("Warp Drive", "WarpDrive", 0, -0.3f, 0), 1.6f, 0.4f);
		GameObject toggle = Button(Thing("Camera", "CameraToggle", 0, -1.1f, 0), 1.6f, 0.4f);
		// Left empty here; the same object is handed to loadLevels as CameraText below.
		Text(toggle, "");
		Button(Thing("OK", "OK", 0, -1.8f, 0), 1.6f, 0.4f);
		// These share the toggle's row at y -1.1. At x ±2.5 their boxes span 1.7 to 3.3 on each
		// side, clear of the toggle's -0.8 to 0.8.
		Button(Thing("More Games", "MoreGames_MainMenu", -2.5f, -1.1f, 0), 1.6f, 0.4f);
		Button(Thing("Internal Ad", "IAS_MainMenu", 2.5f, -1.1f, 0), 1.6f, 0.4f);
		GameObject highScore = Thing("High score", "Untagged", 0, 1.8f, 0);
		Text(highScore, "");
		highScore.AddComponent<startScore>();
		GameObject pipe = Thing("Pipe", "Untagged", 0, 0, 20);
		Paint(pipe, "pipe", Color.blue);
		pipe.AddComponent<TubeMainMenu>();
		Thing("AdmobAdListener", "Untagged", 0, 0, 0).AddComponent<AdmobAdListener>();
		Thing("Load Levels", "Untagged", 0, 0, 0).AddComponent<loadLevels>().CameraText = toggle;
	}

	// A piece of tube, 38.5 long; an obstacle sits near its wall, so that turning the tube moves it.
	static TubeController Piece (string name, float z, bool prefab, bool obstacle, float resetPoint, GameObject[] prefabs, GameObject pulse) {
		// The prefab flag is set in the initializer, before any component is added, so a template
		// piece's TubeController gets no Awake or OnEnable.
		GameObject piece = new GameObject(name) { prefab = prefab };
		piece.transform.position = new Vector3(0, 0, z);
		Paint(piece, "tube", Color.blue);
		TubeController tube = piece.AddComponent<TubeController>();
		tube.startedPiece = !obstacle;
		tube.resetPoint = resetPoint;
		if (obstacle) {
			tube.prefabs = prefabs;
			tube.tubePrefab = pulse;
			// With the piece unturned, this 0.6 by 0.6 by 2 box, centred 1.1 below the axis,
			// overlaps the player's 0.4 by 0.6 by 1.2 box at y -1 while their centres are under
			// 1.6 apart along z.
			BoxCollider block = piece.AddComponent<BoxCollider>();
			block.center = new Vector3(0, -1.1f, 0);
			block.size = new Vector3(0.6f, 0.6f, 2f);
		}
		return tube;
	}

	public static void InGame () {
		GameObject camera = Thing("Main Camera", "MainCamera", 0, -0.55f, 0.2f);
		camera.AddComponent<Camera>();
		FOVChanger fov = camera.AddComponent<FOVChanger>();
		Thing("RotateDummy", "RotateDummy", 0, 0, 0);
		// Of the two player objects, only Player gets the box collider, the sound source and the
		// fields set below. PlayerNew has no BoxCollider, so the engine's collision check never
		// reaches it.
		GameObject playerNew = Thing("PlayerNew", "PlayerNew", 0, -1, 0);
		playerNew.AddComponent<PlayerController>();
		playerNew.AddComponent<Rigidbody>();
		playerNew.AddComponent<Animation>();
		GameObject bike = Thing("Player", "Player", 0, -1, 0);
		PlayerController player = bike.AddComponent<PlayerController>();
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.6f, 1.2f);
		bike.AddComponent<Animation>();
		bike.AddComponent<AudioSource>();

		GameObject pulse = new GameObject("TubePulse") { prefab = true };
		Paint(pulse, "pulse", Color.blue);
		pulse.AddComponent<Pulse>();
		pulse.AddComponent<TubeControllerNew>();
		// Every template gets the same array while it is still being filled, so once the loop ends
		// each of them sees all five.
		GameObject[] prefabs = new GameObject[5];
		for (int i = 0; i < prefabs.Length; i++) {
			prefabs[i] = Piece("TubePiece" + i, 0, true, true, 77f, prefabs, pulse).gameObject;
		}
		// Four live pieces run end to end, 38.5 apart from z 0 to 115.5; the first is kept for the
		// player.
		TubeController firstTube = Piece("Tube", 0, false, false, -38.5f, null, null);
		Piece("Tube", 38.5f, false, false, -38.5f, null, null);
		Piece("Tube", 77f, false, false, -38.5f, null, null);
		Piece("TubePiece", 115.5f, false, true, 77f, prefabs, pulse);
		basePipe pipe = Thing("Base Pipe", "Untagged", 0, 0, 0).AddComponent<basePipe>();
		pipe.rotateLeftAmount = new Vector3(0, 0, 5);
		pipe.rotateRightAmount = new Vector3(0, 0, -5);

		ScorePosition score = Thing("Score", "Untagged", 0, 0, 0).AddComponent<ScorePosition>();
		// GUIText is added after ScorePosition, so it is not yet on the object when
		// ScorePosition's Awake and OnEnable run.
		score.gameObject.AddComponent<GUIText>();
		Thing("Countdown", "Untagged", 0, 0, 0).AddComponent<GUIText>().gameObject.AddComponent<WarpCountdown>();
		Thing("Warp", "Untagged", 0, 0, 0).AddComponent<GUIText>().gameObject.AddComponent<WarpText>();

		// At z -50 the pause panel and the score board lie behind the camera at z 0.2. A camera
		// ray only reaches boxes at or ahead of its own z, so these buttons cannot be picked while
		// they stay there.
		GameObject paused = Thing("Pause", "Untagged", 0, 0, -50);
		Text(paused, "Paused");
		Button(Child("More Games", "MoreGames_Pause", paused, -0.5f, -0.05f), 0.4f, 0.14f);
		Button(Child("Internal Ad", "IAS_Pause", paused, 0, -0.05f), 0.4f, 0.14f);
		Button(Child("Menu", "Menu", paused, 0.5f, -0.05f), 0.4f, 0.14f);
		GameObject gui = Thing("GUI", "Untagged", 0, 0, 0);
		gui.AddComponent<AudioSource>();
		gui.AddComponent<listOfSongs>().songList = new AudioClip[] { new AudioClip { name = "song-1" }, new AudioClip { name = "song-2" } };
		menuGUI menu = gui.AddComponent<menuGUI>();
		menu.xOffset = 0.88f;
		menu.muteXOffset = 0.76f;
		menu.yOffset = menu.muteYOffset = 0.02f;
		menu.width = menu.muteWidth = 0.1f;
		menu.height = menu.muteHeight = 0.15f;
		menu.pauseTexture = new Texture { name = "pause" };
		menu.playTexture = new Texture { name = "play" };
		menu.soundTexture = new Texture { name = "sound" };
		menu.muteTexture = new Texture { name = "mute" };
		menu.leftTexture = new Texture { name = "left" };
		menu.rightTexture = new Texture { name = "right" };
		menu.pausedText = paused;
		menu.mainCamera = camera;

		GameObject board = Thing("Score board", "Untagged", 0, 0, -50);
		GameObject current = Child("Your score", "Untagged", board, 0.68f, 1.5f);
		GameObject best = Child("High score", "Untagged", board, 0.68f, 1.3f);
		Text(current, "");
		Text(best, "");
		Button(Child("Retry", "Retry", board, -0.32f, 0.95f), 0.4f, 0.14f);
		Button(Child("Menu", "Menu", board, 0.68f, 0.95f), 0.4f, 0.14f);
		Button(Child("Facebook", "Facebook", board, 1.68f, 0.95f), 0.4f, 0.14f);
		Button(Child("More Games", "MoreGames_GameOver", board, 0.18f, 0.75f), 0.4f, 0.14f);
		Button(Child("Internal Ad", "IAS_GameOver", board, 1.18f, 0.75f), 0.4f, 0.14f);

		player.targetFrameRate = 60;
		player.crash = new AudioClip { name = "crash" };
		player.m_listOfSongs = gui.GetComponent<listOfSongs>();
		player.m_FOVChanger = fov;
		player.m_scorePosition = score;
		player.m_tubeController = firstTube;
		player.m_MenuGUI = menu;
		player.particles = Thing("Particles", "Untagged", 0, -1, -0.5f);
		player.explosionPrefab = new GameObject("Explosion") { prefab = true };
		player.explosionActive = true;
		player.currentScore = current;
		player.highScore = best;
		player.scoreBoard = board;
		player.mainCamera = camera;

		Thing("Facebook Manager", "Untagged", 0, 0, 0).AddComponent<FacebookManager>();
		Thing("Load Levels", "Untagged", 0, 0, 0).AddComponent<loadLevels>();
	}
}
