using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the example's own scenes through its commands, on a fresh stand-in engine.
static class Play
{
	public static StringWriter output;

	// A fresh engine; career stats given as key, value pairs are in the prefs before the start.
	public static void Start (int scene = 1, RuntimePlatform platform = RuntimePlatform.Android, params object[] prefs)
	{
		Reset (platform, prefs);
		Program.Start (scene);
	}

	public static void Reset (RuntimePlatform platform = RuntimePlatform.Android, params object[] prefs)
	{
		Host.Reset ();
		Application.platform = platform;
		for (int i = 0; i < prefs.Length; i += 2)
			PlayerPrefs.SetInt ((string)prefs [i], (int)prefs [i + 1]);
		output = new StringWriter ();
		Console.SetOut (output);
	}

	public static int Count (string printed)
	{
		return Printed.Split ('\n').Count (l => l.Contains (printed));
	}

	public static void Do (params string[] lines)
	{
		foreach (string line in lines)
			Program.Do (line);
	}

	public static string Printed { get { return output.ToString (); } }

	public static gameManager Gm { get { return Camera.main.GetComponent<gameManager> (); } }

	public static newThrowerScript Thrower { get { return GameObject.FindWithTag ("thrower").GetComponent<newThrowerScript> (); } }

	public static GameObject Find (string name)
	{
		return Host.Objects.FirstOrDefault (g => g.name == name);
	}

	public static GameObject Ball { get { return GameObject.FindWithTag ("ball"); } }

	// Runs frames, or the given command each time, until done; fails after ten seconds of them.
	public static void Until (Func<bool> done, string what, string each = null)
	{
		for (int frame = 0; !done (); frame++) {
			Assert.True (frame < 600, "waited ten seconds for " + what);
			if (each == null)
				Host.Frame ();
			else
				Program.Do (each);
		}
	}

	// Starts a run whose first throw is the given kind, and waits until it is in the air.
	public static GameObject Throw (typeOfBall kind)
	{
		Start ();
		Thrower.myRandNumb = (int)kind * 2;
		Do ("play", "go");
		Until (() => Ball != null, "a throw");
		return Ball;
	}
}
