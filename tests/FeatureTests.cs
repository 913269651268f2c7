/*
 * Plays the game through Game's command runner and checks the features a player reaches: the menu,
 * the three modes, the camera toggle, the more-games and internal ad buttons, the ride's speed and
 * visuals, steering, scoring, the warp countdown, the crash, pause and mute, retry, and Facebook
 * sharing. Each test starts from the fresh state that Game's constructor restores. It drives input
 * as press, release, click, hold and wait commands, then checks the scene line Run returns, the
 * console text in Printed, or live objects and PlayerPrefs. Printed holds only the last command's
 * output, so each log check must directly follow the command that prints it.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FeatureTests : Game {
	[Fact]
	public void TheMenuShowsTheSavedHighScore () {
		// The high score is saved before start, because the menu text is checked in start's own
		// output.
		PlayerPrefs.SetInt("highScore", 250);
		Assert.Contains("High score: 250", Run("start"));
	}

	[Theory]
	[InlineData("NormalMode", 330, -0.6f, -0.005f)]
	[InlineData("HyperMode", 270, -0.8f, -0.01f)]
	[InlineData("WarpDrive", 210, -0.6f, -0.75f)]
	public void AModeButtonGrowsThenShowsAnAdAndStartsTheRideAtItsSpeed (string tag, int y, float speed, float accel) {
		// The press is held without a release, so the button's grown scale can be checked before
		// the release starts the scene; y picks the mode's button.
		Run("start", "press 400 " + y);
		Assert.Equal(1.2f, GameObject.FindGameObjectWithTag(tag).transform.localScale.x, 3);
		// Both ad lines must come from the release command itself, since Printed is cleared for
		// each command.
		Assert.StartsWith("InGameScene", Run("release"));
		Assert.Contains("Interstitial ad shown", Printed);
		Assert.Contains("External Adverts / AdShown / Scene: 0", Printed);
		// A short wait lets the new scene's player take on the mode's starting values before they
		// are read.
		Run("wait 0.1");
		Assert.Equal(speed, Player.startingSpeed);
		Assert.Equal(accel, Player.speedIncrementOffset);
	}

	[Fact]
	public void TheCameraToggleSwitchesToThirdPersonBehindTheBike () {
		Assert.Contains("Camera: First Person", Run("start"));
		// Each click on this button flips the label, so a second click returns it to First Person.
		Assert.Contains("Camera: Third Person", Run("click 400 130"));
		Assert.Contains("Camera: First Person", Run("click 400 130"));
		// A third click turns Third Person back on before a normal ride starts, and the camera
		// must then sit more than 2 units behind the bike in z.
		Run("click 400 130", "click 400 330", "wait 0.1");
		Assert.True(Camera.main.transform.position.z < Player.transform.position.z - 2f);
	}

	[Fact]
	public void MoreGamesButtonsSendAHitAndOpenThePageOnRelease () {
		Run("start", "press 150 130");
		Assert.Contains("More Games / ButtonClicked / Main Menu", Printed);
		Run("release");
		Assert.Contains("Open URL: " + GameGlobal.moreGamesURL, Printed);
		// Starts a ride, opens pause and presses its more-games button; the pause is closed again
		// so that Crash can end the ride on the game-over board.
		Run("click 400 330", "wait 0.5", "click 744 434", "click 350 265");
		Assert.Contains("More Games / ButtonClicked / Pause", Printed);
		Assert.Contains("Open URL: " + GameGlobal.moreGamesURL, Printed);
		Run("click 744 434");
		Crash();
		Run("click 350 255");
		Assert.Contains("More Games / ButtonClicked / Game Over", Printed);
		Assert.Contains("Open URL: " + GameGlobal.moreGamesURL, Printed);
	}

	[Fact]
	public void InternalAdButtonsOpenTheAdOrElseTheMoreGamesPage () {
		// With no ad loaded, the button falls back to the more-games page and sends no analytics
		// hit.
		Run("start", "click 650 130");
		Assert.Contains("Open URL: " + GameGlobal.moreGamesURL, Printed);
		Assert.DoesNotContain("Analytics", Printed);
		// Setting an ad by hand switches the same buttons to opening its URL and logging the click
		// with the screen it came from.
		IAS.Instance.LoadedAdInfo = new IAS.AdInfo { AdUrl = "http://ads.example/bike" };
		Run("click 650 130");
		Assert.Contains("Open URL: http://ads.example/bike", Printed);
		Assert.Contains("Internal Advertisements / AdClicked / http://ads.example/bike - Main Menu", Printed);
		Run("click 400 330", "wait 0.5", "click 744 434", "click 400 265");
		Assert.Contains("AdClicked / http://ads.example/bike - Pause", Printed);
		Run("click 744 434");
		Crash();
		Run("click 450 255");
		Assert.Contains("AdClicked / http://ads.example/bike - Game Over", Printed);
	}

	[Fact]
	public void TheRideSpeedsUpSpawnsPiecesPulsesAndColoursWithMusicAndAWiderView () {
		Run("start", "click 400 330", "wait 0.1");
		Assert.Matches("Sound: song-[12], volume 1", Printed);
		float view = Camera.main.fieldOfView;
		Run("wait 1.5");
		Pulse pulse = UnityEngine.Object.FindObjectsOfType<Pulse>().First();
		// Alpha and z are sampled 0.2 s apart: in that time the pulse must fade by more than 0.04
		// and move more than 20 units toward negative z.
		float alpha = pulse.renderer.material.color.a, z = pulse.transform.position.z;
		Run("wait 0.2");
		Assert.True(pulse.renderer.material.color.a < alpha - 0.04f && pulse.transform.position.z < z - 20f);
		// Normal mode starts at -0.6, so a more negative speed shows that the ride sped up.
		Assert.True(Player.currentSpeed < -0.6f);
		Assert.True(Camera.main.fieldOfView > view);
		TubeController[] tubes = UnityEngine.Object.FindObjectsOfType<TubeController>();
		// Pieces named TubePiece0 to TubePiece4 must appear past z 77, no piece named Tube may
		// remain behind z -38.5, and every tube's green must lie between 0.3 and 0.45.
		Assert.Contains(tubes, t => Regex.IsMatch(t.gameObject.name, "^TubePiece[0-4]$") && t.transform.position.z > 77f);
		Assert.DoesNotContain(tubes, t => t.gameObject.name == "Tube" && t.transform.position.z < -38.5f);
		Assert.All(tubes, t => Assert.InRange(t.pipeColor.g, 0.3f, 0.45f));
	}

	[Fact]
	public void SteeringTurnsTheTubeSoAnObstacleTurnedAwayIsPassed () {
		Run("start", "click 400 330", "wait 0.1");
		TubeController obstacle = Obstacle();
		// Each row holds the press, the release and the expected sign of the turn: 1 for the left
		// half or left keys, -1 for the right.
		foreach (string[] turn in new[] { new[] { "press 200 200", "release", "1" }, new[] { "press 600 200", "release", "-1" },
			new[] { "hold LeftArrow", "let LeftArrow", "1" }, new[] { "hold A", "let A", "1" },
			new[] { "hold RightArrow", "let RightArrow", "-1" }, new[] { "hold D", "let D", "-1" } }) {
			float before = obstacle.transform.eulerAngles.z;
			Run(turn[0], "wait 0.1", turn[1]);
			// Folds the difference into the range -180 to 180: going from 350 to 20 degrees, (-330
			// + 540) % 360 - 180 gives 30, so a turn that wraps past 0 still counts as 30 degrees.
			float turned = ((obstacle.transform.eulerAngles.z - before) % 360f + 540f) % 360f - 180f;
			// A 0.1 s hold must turn the tube between 30 and 60 degrees in the expected direction.
			Assert.InRange(turned * int.Parse(turn[2]), 30f, 60f);
		}
		// The obstacle is lined up with the bike, then steered away for 0.3 s, and the ride runs
		// up to 100 steps of 0.1 s until the obstacle is behind z -3.
		obstacle.transform.rotation = Quaternion.identity;
		Run("hold A", "wait 0.3", "let A");
		for (int i = 0; i < 100 && obstacle.transform.position.z > -3f; i++) {
			Run("wait 0.1");
		}
		Assert.False(GameGlobal.gameOver);
		// Crash still reaches the board, which shows the ride went on after the pass.
		Assert.Contains("Your score", Crash());
	}

	[Theory]
	[InlineData(330, 30)]
	[InlineData(270, 60)]
	[InlineData(210, 120)]
	public void TheScoreCountsByMode (int y, int perSecond) {
		// The score is read after 0.5 s so the start-up does not count; one more second must add
		// the mode's rate, give or take one point.
		int before = Score(Run("start", "click 400 " + y, "wait 0.5"));
		Assert.InRange(Score(Run("wait 1")) - before, perSecond - 1, perSecond + 1);
	}

	[Fact]
	public void WarpDriveCountsDownWhileTheSpeedHoldsThenAccelerates () {
		string seen = Run("start", "click 400 210", "wait 0.5");
		Assert.Contains("Warp: Get Ready to Warp", seen);
		Assert.Contains("Countdown: 3", seen);
		Assert.Contains("Countdown: 2", Run("wait 1"));
		Assert.Contains("Countdown: 1", Run("wait 1"));
		// Through the 3-2-1 countdown the speed holds at -0.6.
		Assert.Equal(-0.6f, Player.currentSpeed);
		seen = Run("wait 0.7");
		Assert.DoesNotContain("Warp:", seen);
		Assert.DoesNotContain("Countdown:", seen);
		Assert.True(Player.currentSpeed < -0.7f);
	}

	[Fact]
	public void TheCrashEndsTheRunSavesTheHighScoreAndShowsTheBoard () {
		Run("start", "click 400 330", "wait 1");
		Obstacle().transform.rotation = Quaternion.identity;
		string seen = "";
		// Waits up to 10 s in 0.1 s steps for the obstacle to end the game, and seen keeps the
		// last frame so its score can be read.
		for (int i = 0; i < 100 && !GameGlobal.gameOver; i++) {
			seen = Run("wait 0.1");
		}
		Assert.Contains("Sound: crash, volume 1", Printed);
		// The crash sound plays, and the song's audio source is switched off.
		Assert.False(UnityEngine.Object.FindObjectsOfType<listOfSongs>().Single().audio.enabled);
		int score = Score(seen);
		Assert.Equal(score, PlayerPrefs.GetInt("highScore"));
		// The board stays hidden for the first 1.3 s after the crash and appears within the next
		// 0.3 s.
		Assert.DoesNotContain("Your score", Run("wait 1.3"));
		seen = Run("wait 0.3");
		Assert.Contains("Your score: " + score + " | High score: " + score, seen);
		// Another second leaves the score unchanged, which shows the ride has stopped.
		Assert.Equal(score, Score(Run("wait 1")));
	}

	[Fact]
	public void PauseStopsTheRideAndMuteSilencesTheMusic () {
		int score = Score(Run("start", "click 400 330", "wait 0.5"));
		Assert.Contains("Pause: Paused", Run("click 744 434"));
		// A paused second adds no score, and the music volume drops to 0.
		Assert.Equal(score, Score(Run("wait 1")));
		Assert.Equal(0f, UnityEngine.Object.FindObjectsOfType<listOfSongs>().Single().audio.volume);
		string seen = Run("click 744 434", "wait 0.5");
		Assert.DoesNotContain("Paused", seen);
		Assert.True(Score(seen) > score);
		menuGUI gui = UnityEngine.Object.FindObjectsOfType<menuGUI>().Single();
		// This button toggles the menu GUI between sound off at volume 0 and sound on at volume 1.
		Run("click 648 434");
		Assert.False(gui.soundOn);
		Assert.Equal(0f, gui.audio.volume);
		Run("click 648 434");
		Assert.True(gui.soundOn);
		Assert.Equal(1f, gui.audio.volume);
	}

	[Fact]
	public void RetryShowsAnAdOnlyAfterMaxFailCountRunsAndMenuGoesBack () {
		Run("start", "click 400 330", "wait 0.1");
		// Each retry before maxFailCount restarts with no ad; only the run equal to maxFailCount
		// shows one, and every retry restarts the score between 0 and 5.
		for (int run = 1; run <= GameGlobal.maxFailCount; run++) {
			Crash();
			Assert.StartsWith("InGameScene", Run("click 300 275"));
			Assert.Equal(run == GameGlobal.maxFailCount, Printed.Contains("Interstitial ad shown"));
			Assert.InRange(Score(Run("wait 0.1")), 0, 5);
		}
		Crash();
		Assert.StartsWith("MenuScene", Run("click 400 275", "wait 0.1"));
	}

	[Fact]
	public void ShareOnFacebookSignsInAndPostsTheScoreAndMode () {
		// This y picks Hyper Mode, which the shared post names.
		Run("start", "click 400 270", "wait 0.1");
		int score = Score(Crash());
		Run("click 500 275");
		Assert.Contains("Facebook: signed in", Printed);
		Assert.Contains("I've scored " + score + " points in LiteBike playing on Hyper Mode!", Printed);
		Assert.Contains("Facebook / Post Shared / Game Over Screen", Printed);
		// A second share prints no sign-in line, only the post.
		Run("click 500 275");
		Assert.DoesNotContain("signed in", Printed);
		Assert.Contains("Post Shared", Printed);
	}
}
