// Stand-in for the Unity player loop (Unity itself can't run here): the host registers scenes,
// holds keys and plays frames of 1/60 s; this runs Start, FixedUpdate, Update, coroutines,
// Invoke timers and scene loads in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static readonly Dictionary<string, int> prefs = new Dictionary<string, int> ();
		public static int sceneIndex = -1;
		public static string sceneName;
		public static bool quit;
		internal static double time;
		internal static int frameCount;
		internal static object pendingScene;
		internal static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<(int index, string name, Action build)> scenes = new List<(int, string, Action)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public static void Register (int index, string name, Action build)
		{
			scenes.Add ((index, name, build));
		}

		/// <summary>A fresh start of the game: nothing saved, no scenes, time and audio running.</summary>
		public static void Reset ()
		{
			objects.Clear (); held.Clear (); prefs.Clear (); routines.Clear (); scenes.Clear ();
			sceneIndex = -1; sceneName = null; quit = false; time = 0; frameCount = 0; pendingScene = null;
			Time.timeScale = 1; AudioListener.pause = false;
			UnityEngine.Advertisements.Advertisement.loaded = true;
		}

		/// <summary>Destroys the loaded scene's objects with their coroutines and Invokes, then builds the one registered under that build index or name.</summary>
		public static void Load (object key)
		{
			var scene = scenes.First (s => key.Equals (s.index) || key.Equals (s.name));
			objects.Clear ();
			routines.Clear ();
			sceneIndex = scene.index;
			sceneName = scene.name;
			scene.build ();
		}

		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = 1f / 60f * Time.timeScale;
			time += Time.deltaTime;
			var behaviours = objects.ToArray ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
			foreach (var b in behaviours)
				if (!b.started && b.gameObject.activeSelf && b.enabled) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (var name in new[] { "FixedUpdate", "Update" })
				foreach (var b in behaviours)
					if (b.started && b.gameObject.activeSelf && b.enabled)
						Call (b, name);
			foreach (var r in routines.ToArray ())
				if (frameCount > r.frame && time >= r.until && (r.www == null || r.www.isDone)) {
					routines.Remove (r);
					Step (r);
				}
			if (pendingScene != null) {
				var key = pendingScene;
				pendingScene = null;
				Load (key);
			}
		}

		internal static void Call (MonoBehaviour owner, string name)
		{
			var key = (owner.GetType (), name);
			if (!methods.TryGetValue (key, out var method))
				methods[key] = method = owner.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null)
				Safe (owner, name, () => method.Invoke (owner, null));
		}

		/// <summary>Runs a coroutine up to its next yield and files it under what it waits for.</summary>
		internal static void Step (Routine r)
		{
			if (r.routine == null) {
				Call (r.owner, r.method);
				return;
			}
			bool more = false;
			Safe (r.owner, r.method, () => more = r.routine.MoveNext ());
			if (!more)
				return;
			r.frame = frameCount;
			r.until = r.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
			r.www = r.routine.Current as WWW;
			routines.Add (r);
		}

		/// <summary>As Unity does, an exception in a script is logged and the frame goes on.</summary>
		static void Safe (MonoBehaviour owner, string name, Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				while (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Debug.Log ($"{e.GetType ().Name} in {owner.GetType ().Name}.{name}: {e.Message}");
			}
		}
	}

	internal class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator routine;
		public string method;
		public int frame;
		public double until;
		public WWW www;
	}
}
