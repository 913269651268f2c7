/*
 * Checks edge rules from the same fresh state: a press dragged off a button before release, muting
 * before a crash, a lower score against a saved high score, and the menu pipe colour cycle over
 * time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Game {
	[Fact]
	public void ReleasedOffTheButtonTheMenuStaysAndTheButtonShrinksBack () {
		// The press moves off the button before release, so no mode starts and the button's scale
		// returns to 1.
		Run("start", "press 400 330", "press 700 400");
		Assert.StartsWith("MenuScene", Run("release", "wait 0.1"));
		Assert.Equal(1f, GameObject.FindGameObjectWithTag("NormalMode").transform.localScale.x);
	}

	[Fact]
	public void MutedTheCrashMakesNoSoundAndResumingKeepsTheMusicSilent () {
		// Mutes, then pauses and resumes: the ride ends up unpaused and the volume stays at 0.
		Assert.DoesNotContain("Paused", Run("start", "click 400 330", "wait 0.1", "click 648 434", "click 744 434", "click 744 434"));
		Assert.Equal(0f, UnityEngine.Object.FindObjectsOfType<menuGUI>().Single().audio.volume);
		Crash();
		Assert.DoesNotContain("Sound: crash", Printed);
	}

	[Fact]
	public void ALowerScoreLeavesTheHighScore () {
		PlayerPrefs.SetInt("highScore", 10000);
		Run("start", "click 400 330", "wait 0.1");
		Assert.Contains("High score: 10000", Crash());
		Assert.Equal(10000, PlayerPrefs.GetInt("highScore"));
	}

	[Fact]
	public void ThePipeColoursStepOnEveryFiveSecondsAndComeRound () {
		// Six seconds on the menu passes one five-second colour step; 24 more seconds bring the
		// colour round to blue above 0.99 and green below 0.05.
		Run("start", "wait 6");
		Color color = UnityEngine.Object.FindObjectsOfType<TubeMainMenu>().Single().pipeColor;
		Assert.Equal(1f, color.g, 2);
		Assert.Equal(0.8f, color.b, 1);
		Run("wait 24");
		color = UnityEngine.Object.FindObjectsOfType<TubeMainMenu>().Single().pipeColor;
		Assert.True(color.b > 0.99f && color.g < 0.05f);
	}
}
