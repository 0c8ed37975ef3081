// A plain stand-in for the Unity engine, not the engine: the host's side of the frame loop, which
// the start program and the tests drive. Frames are a fixed step; scenes are built by code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 1f / 30f;
		public static bool quit;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
		internal static string pending;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static KeyCode next;
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public int frame;
			public float wake;
		}

		public static void Register(string scene, Action build)
		{
			scenes[scene] = build;
		}

		/// <summary>Starts the game as a phone would: saved prefs read, time at zero, the scene loaded.</summary>
		public static void Start(string scene)
		{
			quit = false;
			next = KeyCode.None;
			Time.time = 0f;
			Time.timeScale = 1f;
			PlayerPrefs.Load();
			Load(scene);
		}

		public static void Load(string scene)
		{
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			pending = null;
			scenes[scene]();
		}

		/// <summary>The key reads as pressed in the next frame only.</summary>
		public static void Press(KeyCode key)
		{
			next = key;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / step) && !quit; i++)
				Frame();
		}

		public static void Frame()
		{
			frame++;
			Input.down = next;
			next = KeyCode.None;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Live())
				if (!b.started && Alive(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (var b in Live())
				if (b.started && Alive(b))
					Call(b, "Update");
			foreach (var r in routines.ToArray())
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (frame > r.frame && Time.time >= r.wake)
				{
					routines.Remove(r);
					Step(r);
				}
			foreach (var r in invokes.ToArray())
				if (Time.time >= r.wake)
				{
					invokes.Remove(r);
					Call(r.owner, r.method);
				}
			foreach (var b in Live())
				if (b.started && Alive(b))
					Call(b, "LateUpdate");
			Input.down = KeyCode.None;
			if (pending != null)
				Load(pending);
		}

		// The behaviours that run this frame, taken before the pass, so that what a script shows in
		// a pass starts in the next frame.
		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
		}

		static bool Alive(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return;
			}
			var wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.wake = Time.time + (wait == null ? 0f : wait.seconds);
			routines.Add(r);
		}

		/// <summary>Calls a method of a script by name, as the engine sends its messages. An exception is
		/// logged and the game goes on, as in the engine.</summary>
		internal static void Call(MonoBehaviour target, string name, object arg = null)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}
}
