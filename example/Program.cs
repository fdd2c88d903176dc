// The engine host's part, and no more: builds the game's two scenes (which are not written), runs
// frames, and takes typed commands for the buttons and for what the ball's own script would do.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Set by Build so that commands can reach the UI controller and the tutorial after Build
	/// returns; building the menu scene leaves tutorial as it was.
	/// </summary>
	static GameUiController ui;
	static tutorials tutorial;

	/// <summary>
	/// The builder must be set before LoadLevel (0), which calls Engine.buildScene. The loop checks
	/// isPlaying before each read, so once Application.Quit clears it no further line is read.
	/// </summary>
	public static void Main () {
		Engine.buildScene = Build;
		Application.LoadLevel (0);
		Status ();
		for (string line; Application.isPlaying && (line = Console.ReadLine ()) != null;)
			Run (line);
	}

	/// <summary>
	/// The active flag is set before any component is added, so on an inactive object Awake waits
	/// until SetActive (true).
	/// </summary>
	static GameObject Make (string name, bool active = true, float z = 0) {
		GameObject o = new GameObject (name);
		o.SetActive (active);
		o.transform.position = new Vector3 (0, 0, z);
		return o;
	}

	// The UI object stays inactive until its fields are filled, so that its Awake sees them.
	static void Build (int level) {
		GameObject o = Make ("UI", false);
		ui = o.AddComponent<GameUiController> ();
		ui.adver = Make ("adver", false);
		ui.Gameoverpanel = Make ("Gameoverpanel", false);
		ui.PausePanel = Make ("PausePanel", false);
		// Level 0 gets the menu's sound buttons and analytics; every other level gets the play
		// scene, with the sphere at the origin.
		if (level == 0) {
			ui.soundOn = Make ("soundOn");
			ui.soundOff = Make ("soundOff");
			Make ("Analytics").AddComponent<GoogleAnalytics> ();
		} else {
			GameObject sphere = Make ("Sphere");
			sphere.AddComponent<BallMovement> ();
			Make ("Camera", true, -8).AddComponent<camFollow> ().target = sphere.transform;
			Make ("coin", true, 5).AddComponent<coinrotation> ();
			Make ("coin", true, 20).AddComponent<coinrotation> ();
			Make ("ghumana").AddComponent<ghumana> ();
			Make ("magnetghumana").AddComponent<magnetghumana> ();
			Make ("scoreboost").AddComponent<scoreboost> ();
			Make ("multiplier").AddComponent<multiplierscore> ().multiplier2x = Make ("2x", false);
			tutorial = Make ("tutorials").AddComponent<tutorials> ();
			tutorial.Instruction = Make ("Instruction", false);
			// Prefabs are assets, not scene objects: kept inactive, so that Find passes them over.
			ObjectPoolerScript pool = Make ("pooler").AddComponent<ObjectPoolerScript> ();
			// Fields pooledObjectType1 to pooledObjectType5 are found by name; if one is absent,
			// GetField gives null and the build throws.
			for (int k = 1; k <= 5; k++)
				typeof (ObjectPoolerScript).GetField ("pooledObjectType" + k).SetValue (pool, Make ("prefab" + k, false));
		}
		o.SetActive (true);
	}

	public static void Run (string line) {
		// An empty line gives no words, so FirstOrDefault is null and the default case reports it.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.FirstOrDefault ()) {
			case "click":
				MethodInfo m = typeof (GameUiController).GetMethod (w[1]) ?? throw new ArgumentException ("no button " + w[1]);
				// Every parameter gets the third word if there is one, else its default value:
				// "click Rateus X" passes X.
				m.Invoke (ui, m.GetParameters ().Select (p => w.Length > 2 ? w[2] : p.DefaultValue).ToArray ());
				break;
			case "frames":
				for (int i = int.Parse (w[1]); i > 0; i--) Engine.Frame ();
				break;
			case "ball":
				// Find sees only active objects, so in the menu scene there is no Sphere and the
				// error is printed.
				GameObject.Find ("Sphere").transform.position = new Vector3 (float.Parse (w[1]), float.Parse (w[2]), float.Parse (w[3]));
				break;
			case "magnet":
				BallMovement.magneteffectenabled = w[1] == "on";
				break;
			case "turn":
				tutorial.ChangeDirection ();
				break;
			case "spawn":
				((GameObject)typeof (ObjectPoolerScript).GetMethod ("GetPooledObjectType" + w[1]).Invoke (ObjectPoolerScript.current, null)).SetActive (true);
				break;
			case "gameover":
				BallMovement.Playscreen = GameUiController.Ifgameover = true;
				break;
			default:
				Console.WriteLine ("Unknown command: " + line);
				break;
			}
		} catch (Exception e) {
			// MethodInfo.Invoke wraps a thrown exception in a TargetInvocationException, so the
			// inner message is the one worth printing.
			Console.WriteLine ("Error: " + (e.InnerException ?? e).Message);
		}
		Status ();
	}

	static string Position (string name) {
		return GameObject.Find (name)?.transform.position.ToString () ?? "-";
	}

	static void Status () {
		Console.WriteLine ($"level {Application.loadedLevel} | timeScale {Time.timeScale} | volume {AudioListener.volume} | music {PlayerPrefs.GetInt ("music", 0)} | Diamond {PlayerPrefs.GetInt ("Diamond", 0)} | timesPlayed {GameUiController.timesPlayed} | camera {Position ("Camera")} | Sphere {Position ("Sphere")} | active: "
			+ string.Join (", ", Engine.objects.Where (o => o.activeSelf).Select (o => o.name)));
	}
}
