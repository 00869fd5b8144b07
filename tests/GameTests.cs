/*
 * xUnit tests that drive the console player through Program.Run and check its status line, the
 * lines the stubs print, and Engine.objects directly. Begin resets the saved level and sound,
 * redirects the console and calls Main, which returns once its input runs out; Play then sends
 * further commands and returns the last status. Engine, PlayerPrefs and the scripts' statics are
 * shared across tests, so each test starts with Begin, whose load of scene 0 replaces the scene
 * objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts the player as `dotnet run --project player` does and drives it by its commands.
public class GameTests {

	StringWriter output = new StringWriter();

	/// <summary>
	/// Main reads the whole input before returning, so with the empty default it stops after the
	/// first status, and a test that needs Main's own loop passes its commands here.
	/// </summary>
	void Begin (int saved = 0, string input = "") {
		PlayerPrefs.SetInt("level", saved);
		PlayerPrefs.SetInt("sound", 0);
		Console.SetOut(output);
		Console.SetIn(new StringReader(input));
		Program.Main();
	}

	string Play (params string[] commands) {
		// Clearing the captured output makes Printed count only what these commands print.
		output.GetStringBuilder().Clear();
		string status = null;
		foreach (string command in commands) status = Program.Run(command);
		return status;
	}

	static bool Shows (string status, string name) {
		// Names are the space-separated words after " | shown: ", and a Text object appears as
		// name="text", so only objects without text match by bare name.
		return status.Split(" | shown: ")[1].Split(' ').Contains(name);
	}

	int Printed (string line) {
		return output.ToString().Split('\n').Count(l => l.Trim() == line);
	}

	static List<GameObject> Arrows () {
		// The template arrow is not in Engine.objects, so this counts only copies placed in the
		// scene.
		return Engine.objects.Where(g => g.tag == "arrow").ToList();
	}

	[Fact]
	public void MenuCameraSwaysBetween939And940 () {
		Begin();
		Transform camera = Engine.objects.First(g => g.GetComponent<animcamscript>() != null).transform;
		// Low starts above and high below the expected range, so the first sample replaces both;
		// 60 "wait 0" calls run 360 frames, six seconds of sway.
		float low = 940, high = 939;
		for (int i = 0; i < 60; i++) {
			Play("wait 0");
			low = Math.Min(low, camera.position.z);
			high = Math.Max(high, camera.position.z);
		}
		Assert.InRange(low, 938.98f, 939.1f);
		Assert.InRange(high, 939.9f, 940.02f);
	}

	[Fact]
	public void LevelButtonsLoadTheirSceneLevelAndTargetAndEscapeGoesHome () {
		Begin();
		Play("levels");
		string s = Play("load4");
		Assert.StartsWith("canyon 2 | level 4 target 520 score 0 arrows 10", s);
		Assert.Contains("target=\"Target:  520\"", s);
		Assert.Equal(1, Printed("ad: interstitial"));
		Play("levels");
		Assert.StartsWith("canyon | level 24 target 3000", Play("load24"));
		Play("levels");
		Assert.StartsWith("Home |", Play("esc"));
	}

	[Fact]
	public void CastleMissCostsAnArrowAndRespawnsOneAfterPause () {
		Begin();
		Play("levels", "load1");
		GameObject first = Arrows().Single();
		string s = Play("miss");
		Assert.Contains("arrows 9", s);
		Assert.Equal(1, Printed("animation: miss miss"));
		Assert.Equal(1, Printed("sound: hitt"));
		Assert.Equal(1, Printed("sound: laugh"));
		Assert.False(Shows(s, "partics"));
		Assert.True(first.rigidbody.isKinematic);
		Assert.False(first.GetComponent<arrowscript>().enabled);
		string[] texts = Engine.objects.Select(g => g.GetComponent<castlescript>()).First(c => c != null).texts;
		Assert.Contains(texts, t => s.Contains("misstext=\"" + t + "\""));
		// The first "esc" pauses with timeScale 0, so the 126 frames of esc plus "wait 2" advance
		// no wait and add no arrow; the second "esc" resumes, and 1.5 s later the new arrow stands
		// at the bow.
		Play("esc", "wait 2");
		Assert.Single(Arrows());
		Play("esc", "wait 1.5");
		GameObject next = Arrows().Last();
		Assert.Equal(2, Arrows().Count);
		Assert.Equal(Engine.objects.First(g => g.name == "bow").transform.position, next.transform.position);
		Assert.True(next.GetComponent<arrowscript>().enabled);
	}

	[Fact]
	public void EscapeAndResumeButtonTogglePause () {
		Begin();
		Play("levels", "load1");
		string s = Play("esc");
		Assert.True(Shows(s, "pausepanel"));
		Assert.Contains("time 0", s);
		Assert.Equal(1, Printed("ad: interstitial"));
		s = Play("esc");
		Assert.False(Shows(s, "pausepanel"));
		Assert.Contains("time 1", s);
		s = Play("esc", "resume");
		Assert.False(Shows(s, "pausepanel"));
		Assert.Contains("time 1", s);
	}

	[Fact]
	public void NoArrowsLeftShowsFailPanelWithOneInterstitial () {
		Begin();
		Play("levels", "load1");
		// Each miss is followed by 1.5 s so that a fresh arrow exists for the next one; ten misses
		// take the count from 10 to 0.
		string s = Play(Enumerable.Repeat(new[] { "miss", "wait 1.5" }, 10).SelectMany(c => c).ToArray());
		Assert.Contains("arrows 0", s);
		Assert.True(Shows(s, "levelfailed"));
		Assert.Equal(1, Printed("ad: interstitial"));
	}

	[Fact]
	public void ReachingTargetCompletesAndSavesLevelThatNeverFalls () {
		Begin();
		// Level 23's target is 2500 here: 2499 leaves the panel hidden, and 2500 shows it and
		// saves 23.
		string s = Play("levels", "load23", "score 2499");
		Assert.False(Shows(s, "levelcomplete"));
		s = Play("score 2500");
		Assert.True(Shows(s, "levelcomplete"));
		Assert.Contains("saved 23", s);
		Assert.False(Shows(Play("levels"), "lock24"));
		// Finishing level 1 afterwards must leave the saved level at 23.
		Assert.Contains("saved 23", Play("load1", "score 300"));
	}

	[Fact]
	public void LevelScreenHidesAsManyLocksAsTheSavedLevel () {
		// With 3 saved, lock2 to lock4 are hidden while lock5 still shows.
		Begin(3);
		string s = Play("levels");
		Assert.False(Shows(s, "lock2") || Shows(s, "lock3") || Shows(s, "lock4"));
		Assert.True(Shows(s, "lock5"));
	}

	[Fact]
	public void SoundSettingPausesAudioAndSwapsButtonsInSceneOne () {
		Begin();
		string s = Play("sound");
		Assert.Contains("sound 1 audio paused", s);
		Assert.True(Shows(s, "soundbtn") && Shows(s, "mutebtn"));
		s = Play("levels", "load1", "miss");
		Assert.Equal(0, Printed("sound: laugh"));
		Assert.True(Shows(s, "mutebtn") && !Shows(s, "soundbtn"));
		s = Play("mute");
		Assert.Contains("sound 0 audio on", s);
		Assert.True(Shows(s, "soundbtn") && !Shows(s, "mutebtn"));
	}

	[Fact]
	public void HomeEscapeShowsQuitPanelAndQuitEndsTheGame () {
		// Main runs these commands itself: the first status plus esc, notquit, more and quit give
		// five Home statuses, and the last "esc" is never read because quit stops the loop.
		Begin(0, "esc\nnotquit\nmore\nquit\nesc\n");
		string[] statuses = output.ToString().Split('\n').Where(l => l.StartsWith("Home |")).ToArray();
		Assert.Equal(5, statuses.Length);
		Assert.True(Shows(statuses[1], "quitpanel"));
		Assert.False(Shows(statuses[2], "quitpanel"));
		Assert.Equal(1, Printed("open: https://play.google.com/store/apps/developer?id=Sample%20Games&hl=en"));
	}

	[Fact]
	public void RestartFromPauseStartsLevelAfreshAndHomeAndLevelsLoad () {
		Begin();
		Play("levels", "load2", "score 100", "miss");
		// Restarting must reset score and arrows and put timeScale back to 1 after the pause.
		string s = Play("esc", "restart");
		Assert.StartsWith("canyon | level 2 target 400 score 0 arrows 10", s);
		Assert.Contains("time 1", s);
		Play("miss", "wait 2");
		Assert.Equal(2, Arrows().Count);
		Assert.StartsWith("Home |", Play("home"));
		Play("levels", "load2");
		Assert.StartsWith("levels |", Play("levels"));
		// Across all these loads the banner is hidden exactly once.
		Assert.Equal(1, Printed("ad: banner hidden"));
	}
}
