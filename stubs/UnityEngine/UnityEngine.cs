// Stand-in for the Unity engine's scripting API (Unity itself can't run here): only the members
// that the game's scripts call. There are no parents, so localPosition is position, and a rotation
// is kept as its Euler angles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public enum KeyCode { Escape }
	public enum ScreenOrientation { LandscapeLeft }
	public enum RigidbodyConstraints { FreezeRotation = 112 }

	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public record struct Quaternion (Vector3 euler)
	{
		public static Quaternion Euler (float x, float y, float z) => new Quaternion (new Vector3 (x, y, z));
		public Vector3 eulerAngles => new Vector3 (Wrap (euler.x), Wrap (euler.y), Wrap (euler.z));
		static float Wrap (float angle) => (angle % 360 + 360) % 360;
	}

	public record struct Color (float r, float g, float b, float a)
	{
		public static Color blue => new Color (0, 0, 1, 1);
	}

	public static class Mathf
	{
		public static float Clamp01 (float value) => Math.Clamp (value, 0f, 1f);
		public static int FloorToInt (float value) => (int)Math.Floor (value);
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key) => Engine.held.Contains (key);
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class PlayerPrefs
	{
		public static int GetInt (string key) => Engine.prefs.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => Engine.prefs[key] = value;
	}

	public static class Application
	{
		public static void Quit () => Engine.quit = true;
		public static void OpenURL (string url) => Debug.Log ("open " + url);
		public static void LoadLevel (int index) => Engine.pendingScene = index;
		public static void LoadLevel (string name) => Engine.pendingScene = name;
	}

	public class Sprite
	{
		public string name;
		public override string ToString () => name;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET through the proxy that http_proxy names at the time of the request.</summary>
	public class WWW
	{
		public bool isDone;
		public int bytesDownloaded;

		/// <summary>
		/// Unlike Unity's WWW, which downloads in the background, this one finishes the request
		/// inside the constructor, so isDone is already true when it returns and a failure just
		/// leaves zero bytes.
		/// </summary>
		public WWW (string url)
		{
			var proxy = Environment.GetEnvironmentVariable ("http_proxy");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty (proxy), Proxy = string.IsNullOrEmpty (proxy) ? null : new WebProxy (proxy) };
			try {
				using var client = new HttpClient (handler) { Timeout = TimeSpan.FromSeconds (5) };
				bytesDownloaded = client.GetByteArrayAsync (url).Result.Length;
			} catch (Exception) {
				bytesDownloaded = 0;
			}
			isDone = true;
		}
	}

	public class GameObject
	{
		public string name;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		public void SetActive (bool value) => active = value;

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		/// <summary>Like Unity, runs no constructor that takes arguments: such a component gets its values from the scene.</summary>
		public Component AddComponent (Type type)
		{
			var component = (Component)(type.GetConstructor (Type.EmptyTypes) != null
				? Activator.CreateInstance (type)
				: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject (type));
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => (T)(object)GetComponent (typeof (T));
		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.active && o.name == name);
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public override string ToString () => gameObject.name;
		/// <summary>
		/// Unlike Unity, where a destroyed object also tests false, this is false only for null.
		/// </summary>
		public static implicit operator bool (Component component) => component is not null;
	}

	public class Behaviour : Component
	{
		bool disabled;
		public bool enabled { get => !disabled; set => disabled = !value; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Unlike Unity's StartCoroutine, this returns nothing, so there is no Coroutine to yield
		/// on or stop.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (new Routine { owner = this, routine = routine, method = routine.GetType ().Name });
		}

		public void Invoke (string methodName, float time)
		{
			Engine.routines.Add (new Routine { owner = this, method = methodName, frame = Engine.frameCount, until = Engine.time + time });
		}

		public static void print (object message) => Debug.Log (message);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 localPosition { get => position; set => position = value; }
		public void Rotate (float x, float y, float z) => rotation = Quaternion.Euler (rotation.euler.x + x, rotation.euler.y + y, rotation.euler.z + z);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();
		public void SetFloat (string name, float value) => floats[name] = value;
		public float GetFloat (string name) => floats.GetValueOrDefault (name);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Color color;
		public Sprite overrideSprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Image image => GetComponent<Image> ();
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
