// The start: a console player that makes each scene's objects, as the scene files would, turns typed
// commands into key presses, button clicks and arrow hits, and prints what the game shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Program {

	/// <summary>
	/// Main registers the scenes so that build index 0 is "Home", then only queues that scene, so
	/// the first "wait 0" runs the frames that build it and prints its status. The loop ends at the
	/// end of input or once a script calls Application.Quit.
	/// </summary>
	public static void Main () {
		Engine.scenes = new string[] { "Home", "canyon", "levels", "canyon 2" };
		Engine.build = Build;
		Application.LoadLevel(0);
		Console.WriteLine(Run("wait 0"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine(Run(line.Trim()));
		}
	}

	/// <summary>
	/// Runs one command, then six frames, and returns the status line.
	/// </summary>
	public static string Run (string command) {
		string[] words = command.Split(' ');
		if (command == "esc") {
			Engine.Press(KeyCode.Escape);
		} else if (command == "miss") {
			// The newest object with an enabled arrowscript is taken as the arrow, and its
			// collider goes to castlescript.OnTriggerEnter as if it had struck the castle; the
			// tests see that arrow's script disabled afterwards.
			GameObject arrow = Engine.objects.LastOrDefault(g => g.GetComponent<arrowscript>() != null && g.GetComponent<arrowscript>().enabled);
			if (arrow == null) Console.WriteLine("no arrow");
			else Engine.Call(Script("castlescript"), "OnTriggerEnter", arrow.GetComponent<Collider>());
		} else if (words[0] == "score") {
			scoringscript.score = int.Parse(words[1]);
		} else if (words[0] == "wait") {
			// Seconds become frames at 60 per second and the cast truncates, so "wait 1.5" runs 90
			// frames and "wait 0.01" runs none; the invariant culture keeps the dot as the decimal
			// point.
			Frames((int)(float.Parse(words[1], CultureInfo.InvariantCulture) * 60));
		} else {
			// Any other command names a button method: "load4" calls the first script having a
			// public load4 method, while "homescript.resume" searches only scripts of type
			// homescript.
			string[] parts = command.Split('.');
			MonoBehaviour button = Script(parts.Length > 1 ? parts[0] : null, parts.Last());
			if (button == null) Console.WriteLine("no button " + command);
			else Engine.Call(button, parts.Last());
		}
		// Six more frames let Start, Update and zero-wait coroutines act before the status is
		// read.
		Frames(6);
		return Status();
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	/// <summary>
	/// The first script in the scene of that type, or with that public method where one is named.
	/// </summary>
	static MonoBehaviour Script (string type, string method = null) {
		// Only each object's first MonoBehaviour is checked, and DeclaredOnly with Type.EmptyTypes
		// accepts only parameterless public methods declared on the script's own class.
		return Engine.objects.Select(g => g.GetComponent<MonoBehaviour>()).FirstOrDefault(m => m != null &&
			(type == null || m.GetType().Name == type) && (method == null ||
			m.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null));
	}

	static string Status () {
		// A status reads like "canyon 2 | level 4 target 520 score 0 arrows 10 | saved 0 sound 0
		// audio on time 1 | shown: ...", with each active object by name and a Text one as
		// name="text".
		return Application.loadedLevelName + " | level " + functionscript.level + " target " + scoringscript.targets
			+ " score " + scoringscript.score + " arrows " + scoringscript.arrws
			+ " | saved " + PlayerPrefs.GetInt("level") + " sound " + PlayerPrefs.GetInt("sound")
			+ " audio " + (AudioListener.pause ? "paused" : "on") + " time " + Time.timeScale
			+ " | shown: " + string.Join(" ", Engine.objects.Where(g => g.activeSelf).Select(g =>
				g.GetComponent<Text>() == null ? g.name : g.name + "=\"" + g.GetComponent<Text>().text + "\""));
	}

	/// <summary>
	/// Starts inactive, so Status leaves it out until some script calls SetActive(true).
	/// </summary>
	static GameObject Hidden (string name) {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static Text Label (string name) {
		return new GameObject(name).AddComponent<Text>();
	}

	static void Build (string scene) {
		if (scene == "levels") {
			new GameObject("menu").AddComponent<functionscript>().lpanel = Hidden("lpanel");
			levellock locks = new GameObject("levellock").AddComponent<levellock>();
			// Range(2, 23) yields 2 through 24, so the locks are lock2 to lock24.
			locks.locks = Enumerable.Range(2, 23).Select(i => new GameObject("lock" + i)).ToArray();
			return;
		}
		homescript hud = new GameObject("hud").AddComponent<homescript>();
		hud.pausepanel = Hidden("pausepanel");
		hud.soundbtn = new GameObject("soundbtn");
		hud.mutebtn = new GameObject("mutebtn");
		if (scene == "Home") {
			hud.quitpanel = Hidden("quitpanel");
			new GameObject("camera").AddComponent<animcamscript>().transform.position = new Vector3(0, 0, 939.5f);
			return;
		}
		hud.target = Label("target");
		hud.levelfailed = Hidden("levelfailed");
		hud.levelcomplete = Hidden("levelcomplete");
		new GameObject("menu").AddComponent<functionscript>().lpanel = Hidden("lpanel");
		new GameObject("scoring").AddComponent<scoringscript>();
		castlescript castle = new GameObject("castle").AddComponent<castlescript>();
		castle.arrow = new GameObject("arrow");
		// Taken out of the object list, the arrow acts as a template: Frame never runs it, Status
		// never shows it, and only its Instantiate copies join the scene.
		Engine.objects.Remove(castle.arrow);
		castle.arrow.tag = "arrow";
		castle.arrow.AddComponent<Rigidbody>();
		castle.arrow.AddComponent<Collider>();
		castle.arrow.AddComponent<arrowscript>();
		castle.bow = new GameObject("bow");
		castle.bow.transform.position = new Vector3(0, 1, -10);
		castle.laugh = new GameObject("laugh").AddComponent<AudioSource>();
		castle.hitt = new GameObject("hitt").AddComponent<AudioSource>();
		castle.miss = new GameObject("miss");
		castle.miss.AddComponent<Animator>();
		castle.texts = new string[] { "Missed!", "So close!" };
		castle.partics = new GameObject("partics");
		castle.misstext = Label("misstext");
		UnityEngine.Object.Instantiate(castle.arrow, castle.bow.transform.position, Quaternion.identity);
	}
}
