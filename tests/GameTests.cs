/*
 * Drives the example host through its typed commands, as a player would, and checks menu sound,
 * the game-over panel and ad schedule, pausing and scene changes, the rewarded video and the rate
 * link. The constructor deletes the prefs file and resets the statics that outlive a scene, then
 * starts Main, so each test begins in the menu scene. Play swaps the console's output so that a
 * test can search the lines its own commands printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// GameUiController's jobs, through the example host's scenes and commands.
public class GameTests {
	public GameTests () {
		// The prefs file outlives a run, so deleting it gives every test default prefs.
		File.Delete ("PlayerPrefs.txt");
		GameUiController.timesPlayed = 0;
		Time.timeScale = 1;
		Application.isPlaying = true;
		BallMovement.Playscreen = false;
		// With empty input ReadLine returns null at once, so Main only builds the menu scene.
		Start ("");
	}

	static void Start (string input) {
		Console.SetIn (new StringReader (input));
		Program.Main ();
	}

	static string Play (params string[] commands) {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		foreach (string c in commands) Program.Run (c);
		return output.ToString ();
	}

	static void Sound (bool on) {
		Assert.Equal (on, GameObject.Find ("soundOn") != null);
		Assert.Equal (!on, GameObject.Find ("soundOff") != null);
		Assert.Equal (on ? 1 : 0, AudioListener.volume);
		// A music pref of 1 goes with sound off and volume 0.
		Assert.Equal (on ? 0 : 1, PlayerPrefs.GetInt ("music", 0));
	}

	[Fact]
	public void MenuSoundFollowsMusicAndTogglesAndLogsScreen () {
		Sound (true);
		PlayerPrefs.SetInt ("music", 1);
		Play ("click Home");
		Sound (false);
		Play ("click AudioToggle");
		Sound (true);
		Play ("click AudioToggle");
		Sound (false);
		Assert.Contains ("Analytics screen: Main Menu", Play ("frames 1"));
	}

	[Fact]
	public void GameOverShowsPanelOnceWhilePlayingAndAdsByCount () {
		Play ("click GamePlay");
		// Ifgameover alone, without Playscreen, must not bring up the panel.
		GameUiController.Ifgameover = true;
		Play ("frames 2");
		Assert.Null (GameObject.Find ("Gameoverpanel"));
		Play ("gameover", "frames 3");
		Assert.NotNull (GameObject.Find ("Gameoverpanel"));
		Assert.Equal (1, GameUiController.timesPlayed);
		string output = Play (Enumerable.Range (2, 11).SelectMany (i => new[] { "click restart", "gameover", "frames 2" }).ToArray ());
		// One '|' a game over, then I for an interstitial or V for a video: counts 2 to 12.
		string ads = string.Concat (output.Split ('\n').Select (l => l == "okay" ? "|" : l.StartsWith ("Interstitial") ? "I" : l.StartsWith ("Video") ? "V" : ""));
		// An ad follows every second game over: a video at counts 6 and 12, an interstitial at the
		// other even counts.
		Assert.Equal ("|I||I||V||I||I||V", ads);
		Assert.Equal (12, GameUiController.timesPlayed);
	}

	[Fact]
	public void PauseResumeRestartHomeGamePlayAndQuit () {
		Play ("click GamePlay", "click pause");
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (GameObject.Find ("PausePanel"));
		Play ("click resume");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("PausePanel"));
		Play ("gameover", "frames 1", "click pause", "click restart");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.False (GameUiController.Ifgameover);
		Assert.Equal (1, GameUiController.timesPlayed);
		Play ("click pause", "click Home");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Play ("click GamePlay");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		// QuitGame clears isPlaying, so Main stops before it reads the GamePlay line.
		Start ("click QuitGame\nclick GamePlay\n");
		Assert.False (Application.isPlaying);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void RewardedVideoAddsTwentyDiamonds () {
		Play ("click ShowUnityAd", "click ShowUnityAd");
		// Each rewarded view reports Finished and adds 20 Diamond.
		Assert.Equal (40, PlayerPrefs.GetInt ("Diamond", 0));
	}

	[Fact]
	public void RateusOpensItsLink () {
		Assert.Contains ("Opened https://example.com/rate", Play ("click Rateus https://example.com/rate"));
	}
}
