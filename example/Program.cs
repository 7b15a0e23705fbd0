// The example host: it plays the engine's part on the stand-ins in stubs/, building the scenes and
// feeding them a player's input, one command a line on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main (string[] args)
	{
		int scene = 0;
		Host.Reset ();
		PlayerPrefs.file = "prefs.txt";
		for (int i = 0; i + 1 < args.Length; i += 2) {
			string value = args [i + 1];
			switch (args [i]) {
			case "--scene":
				scene = int.Parse (value);
				break;
			case "--platform":
				Application.platform = (RuntimePlatform)Enum.Parse (typeof(RuntimePlatform), value);
				break;
			case "--screen":
				string[] wh = value.Split ('x');
				Screen.width = int.Parse (wh [0]);
				Screen.height = int.Parse (wh [1]);
				break;
			case "--prefs":
				PlayerPrefs.file = value;
				break;
			default:
				Console.Error.WriteLine ("unknown option " + args [i]);
				return 2;
			}
		}
		Start (scene);
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0 || line.StartsWith ("#"))
				continue;
			Console.WriteLine ("> " + line);
			Do (line);
		}
		if (!Host.quit)
			Application.Quit ();
		return 0;
	}

	public static void Start (int scene)
	{
		Scenes.Register ();
		Host.Load (scene);
		Host.Frame ();
	}

	static T Find<T> (string tag) where T : Component
	{
		GameObject go = GameObject.FindWithTag (tag);
		return go == null ? null : go.GetComponent<T> ();
	}

	// The scene's buttons: the objects that stand for each command's button (sound off presses the
	// sound-on button of the pair on screen), and what a press calls.
	static readonly Dictionary<string, (string shown, Action<gameManager> press)> buttons = new Dictionary<string, (string, Action<gameManager>)> {
		{ "play", ("PlayButton", gm => gm.playBtnClicked ()) },
		{ "go", ("GoButton", gm => gm.howToPlayBtnClicked ()) },
		{ "hit", ("HitButton", gm => Find<batScript> ("Player").hitBtnClicked ()) },
		{ "block", ("BlockButton", gm => Find<batScript> ("Player").plateBtnClicked ()) },
		{ "pause", ("PauseButton", gm => gm.PauseBtnClicked (true)) },
		{ "resume", ("ResumeButton", gm => gm.PauseBtnClicked (false)) },
		{ "sound on", ("SoundOffStart SoundOff", gm => gm.soundBtnClicked (true)) },
		{ "sound off", ("SoundOnStart SoundOn", gm => gm.soundBtnClicked (false)) },
		{ "share", ("ShareButton", gm => gm.takeScreenShot ()) },
		{ "restart", ("RestartButton", gm => gm.RestartLvl ()) },
		{ "achievements", ("AchievementsButton", gm => gm.achiveMentBtn ()) },
		{ "leaderboard", ("LeaderboardButton", gm => gm.leaderBoardBtn ()) },
	};

	// On screen: active, and not faded out.
	static bool Shown (GameObject g)
	{
		Image image = g.GetComponent<Image> ();
		Text text = g.GetComponent<Text> ();
		return image ? image.enabled && image.color.a > 0 : !text || text.enabled && text.color.a > 0;
	}

	// Runs one command; every command but wait, look and quit is followed by one frame.
	public static void Do (string line)
	{
		string[] words = line.Trim ().Split (' ');
		gameManager gm = Camera.main == null ? null : Camera.main.GetComponent<gameManager> ();
		switch (words [0]) {
		case "wait":
			Host.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			return;
		case "look":
			Look ();
			return;
		case "quit":
			Application.Quit ();
			return;
		case "background":
		case "foreground":
			Host.ApplicationPause (words [0] == "background");
			break;
		case "escape":
			Host.Press (KeyCode.Escape);
			break;
		case "click":
			Host.Click (float.Parse (words [1], CultureInfo.InvariantCulture), float.Parse (words [2], CultureInfo.InvariantCulture));
			break;
		default:
			string name = line.Trim ();
			if (!buttons.ContainsKey (name) || !Host.Objects.Any (g => buttons [name].shown.Split (' ').Contains (g.name) && Shown (g))) {
				Console.WriteLine ("no such button here: " + name);
				return;
			}
			// The splash screen's one button.
			if (Application.loadedLevel == 0)
				Host.Objects.Select (g => g.GetComponent<startingScript> ()).First (s => s).playBtnClicked ();
			else
				buttons [name].press (gm);
			break;
		}
		int level = Application.loadedLevel;
		Host.Frame ();
		// A level loads at the end of a frame; its scripts start on the next.
		if (Application.loadedLevel != level)
			Host.Frame ();
	}

	// What the screen would show: open panels, visible texts, balls and targets in play.
	public static void Look ()
	{
		List<GameObject> shown = Host.Objects.ToList ();
		Console.WriteLine ("panels: " + string.Join (", ", shown.Where (g => g.transform.parent != null && g.transform.parent.name == "Canvas").Select (g => g.name)));
		foreach (GameObject g in shown) {
			Text text = g.GetComponent<Text> ();
			if (text && Shown (g) && text.text.Length > 0)
				Console.WriteLine ("  " + g.name + ": " + text.text);
			TextMesh mesh = g.GetComponent<TextMesh> ();
			if (mesh)
				Console.WriteLine ("  " + g.name + ": " + mesh.text);
		}
		foreach (GameObject g in shown.Where (g => g.tag == "ball" || g.tag == "bubble"))
			Console.WriteLine ("  " + g.tag + " " + g.name + " at " + (Vector2)g.transform.position);
		Console.WriteLine ("  time scale " + Time.timeScale);
	}
}
