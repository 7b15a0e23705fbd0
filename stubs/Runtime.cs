// Stand-in for the game engine's runtime services (UnityEngine): time, input, the application,
// saved prefs, the screen, logging, immediate-mode buttons, and the renderer, animator and audio
// components. Nothing is drawn or heard: sounds print a line, pictures are blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public const float fixedDeltaTime = 0.02f;

		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; }

		public static float timeSinceLevelLoad { get; internal set; }

		// The host's simulated clock, unscaled, so that runs repeat.
		public static float realtimeSinceStartup { get; internal set; }

		internal static void Reset ()
		{
			deltaTime = timeSinceLevelLoad = realtimeSinceStartup = 0;
			timeScale = 1;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Host.keys.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Host.keys.Contains (key);
		}
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer,
		LinuxPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; }

		public static int targetFrameRate { get; set; }

		public static int loadedLevel { get; internal set; }

		public static void Quit ()
		{
			Console.WriteLine ("[app] quit");
			Host.quit = true;
		}

		// The level loads at the end of the frame.
		public static void LoadLevel (int index)
		{
			Host.pendingLevel = index;
		}

		internal static void Reset ()
		{
			platform = RuntimePlatform.Android;
			targetFrameRate = -1;
			loadedLevel = 0;
		}
	}

	// Kept in memory, and in a plain text file (one "key value" a line) when the host names one.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int> ();
		static string path;

		public static string file {
			get { return path; }
			set {
				path = value;
				values.Clear ();
				if (path != null && File.Exists (path))
					foreach (string[] kv in File.ReadAllLines (path).Select (l => l.Split (' ')).Where (kv => kv.Length == 2))
						values [kv [0]] = int.Parse (kv [1]);
			}
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			int v;
			return values.TryGetValue (key, out v) ? v : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
			if (path != null)
				File.WriteAllLines (path, values.Select (kv => kv.Key + " " + kv.Value));
		}

		internal static void Reset ()
		{
			file = null;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir)
		{
		}

		public static void DrawLine (Vector3 start, Vector3 end)
		{
		}
	}

	public static class GUI
	{
		// True when the host's pending click lies inside the button.
		public static bool Button (Rect position, string text)
		{
			return Host.click.HasValue && position.Contains (Host.click.Value);
		}
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D (int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		// Nothing is rendered here, so the screen reads back blank.
		public void ReadPixels (Rect source, int destX, int destY)
		{
		}

		public void Apply ()
		{
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main {
			get { return Host.Live<Camera> ().FirstOrDefault (c => c.live && c.CompareTag ("MainCamera")); }
		}
	}

	public class Sprite : Object
	{
		public Sprite (string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	// Animation clips are given by the host: a clip starts when its bool turns true and, after its
	// length, sends its event to the object, as the engine's animation events do. A clip may also
	// switch one behaviour on while its bool is set.
	public class Animator : Behaviour
	{
		class Clip
		{
			public float length;
			public string evt;
			public Behaviour animates;
		}

		Dictionary<string, Clip> clips = new Dictionary<string, Clip> ();
		[NonSerialized] Dictionary<string, bool> bools;
		[NonSerialized] Dictionary<string, float> playing;

		public void AddClip (string boolName, float length, string eventName, Behaviour animates = null)
		{
			clips = new Dictionary<string, Clip> (clips);
			clips [boolName] = new Clip { length = length, evt = eventName, animates = animates };
		}

		public bool GetBool (string name)
		{
			bool v;
			return bools != null && bools.TryGetValue (name, out v) && v;
		}

		public void SetBool (string name, bool value)
		{
			bools = bools ?? new Dictionary<string, bool> ();
			playing = playing ?? new Dictionary<string, float> ();
			bool was = GetBool (name);
			bools [name] = value;
			Clip clip;
			if (!clips.TryGetValue (name, out clip))
				return;
			if (value && !was)
				playing [name] = 0;
			if (!value)
				playing.Remove (name);
			if (clip.animates != null)
				clip.animates.enabled = value;
		}

		internal void Advance (float dt)
		{
			if (playing == null)
				return;
			foreach (string name in playing.Keys.ToList ()) {
				playing [name] += dt;
				if (playing [name] >= clips [name].length) {
					playing.Remove (name);
					if (clips [name].evt != null)
						Host.SendTo (gameObject, clips [name].evt);
				}
			}
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
			Console.WriteLine ("[audio] play " + (clip ? clip.name : "nothing"));
		}

		public void Pause ()
		{
			Console.WriteLine ("[audio] pause " + (clip ? clip.name : "nothing"));
		}

		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("[audio] " + clip.name);
		}
	}
}
