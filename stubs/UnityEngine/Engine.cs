// A plain stand-in for the Unity engine, not the engine: time, input, saved prefs and what a phone
// does. What a console can't do is printed as one line on standard output ([sound], [url],
// [vibrate], [gizmo]); Debug.Log writes to standard error, the player's log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static KeyCode down;

		public static bool GetKeyDown(KeyCode key)
		{
			return key != KeyCode.None && key == down;
		}
	}

	/// <summary>Kept in memory, read at start from a file in the working folder and written by Save.</summary>
	public static class PlayerPrefs
	{
		public const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		internal static void Load()
		{
			ints.Clear();
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
					ints[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
		}

		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out var value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("[url] " + url);
		}

		/// <summary>Saves the prefs, as a phone does, and ends the host's loop.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			Host.quit = true;
		}

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("[vibrate]");
		}
	}

	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
			Console.WriteLine("[gizmo] wire sphere at " + center + " radius " + radius + " " + color);
		}
	}

	public static class Screen
	{
		public const int width = 1280, height = 720;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color;
	}

	/// <summary>Play prints the object's name; a disabled source is silent and plays nothing.</summary>
	public class AudioSource : Behaviour
	{
		bool playing;

		public bool isPlaying { get { return playing; } }

		public override bool enabled
		{
			get { return base.enabled; }
			set
			{
				base.enabled = value;
				playing = playing && value;
			}
		}

		public void Play()
		{
			if (!enabled)
				return;
			playing = true;
			Console.WriteLine("[sound] " + gameObject.name);
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;

		public Collision(Collider collider, Vector3 relativeVelocity)
		{
			this.collider = collider;
			this.relativeVelocity = relativeVelocity;
		}
	}

	/// <summary>Waits in scaled time, so it stalls while the time scale is zero.</summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Texture2D : Object
	{
	}

	public class SerializeField : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>At the end of the frame the scene's objects go and the registered builder makes the new scene.</summary>
		public static void LoadScene(string sceneName)
		{
			Host.pending = sceneName;
		}
	}
}
