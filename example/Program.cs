// Example host: does Unity's part for the game's scripts. It builds each scene's objects in code,
// as the scene files would hold them, and plays frames, keys and button clicks typed as commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Sizes of the GameObject arrays that Wire fills, looked up by field name: Mainplayer gets
	/// three objects, Mainplayer0 to Mainplayer2. An array field whose name is missing here gets an
	/// empty array.
	/// </summary>
	static readonly Dictionary<string, int> arrays = new Dictionary<string, int> { ["Mainplayer"] = 3, ["levelsdata"] = 9, ["locksimg"] = 16, ["levelno"] = 9, ["vans"] = 2 };

	public static void Main ()
	{
		Start ();
		string line;
		// Ends at the end of input or once a script calls Application.Quit, which sets
		// Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>Starts the game as installed fresh: registers the four scenes and loads the first.</summary>
	public static void Start ()
	{
		Engine.Reset ();
		// Scenes 0 and 2 share one builder and differ only in the component that carries their
		// menu fields.
		Engine.Register (0, "Main_Menu", Menu<levelsel>);
		Engine.Register (1, "car selection", CarSelection);
		Engine.Register (2, "level selection", Menu<LoadingController>);
		Engine.Register (3, "gameplay", Gameplay);
		// Load builds scene 0 at once, but no Start runs until a command plays a frame.
		Engine.Load (0);
	}

	static void Menu<T> () where T : MonoBehaviour
	{
		// Field reads objects that Wire has just made for T's public fields, so T must have every
		// field named below or Field throws.
		var menu = Wire<T> (new GameObject ("menu"));
		// The object made for LevelSelectionObject gets levelSelectionis, whose locksimg array
		// gets sixteen lock objects.
		Wire<levelSelectionis> (Field (menu, "LevelSelectionObject"));
		foreach (var button in new[] { "playbnis1", "soundbtnis" })
			Field (menu, button).AddComponent<Button> ();
		foreach (var image in new[] { "playbnis1", "soundbtnis", "btnsteering" })
			Field (menu, image).AddComponent<Image> ();
		// Hide looks objects up by name across the whole scene, so each name here must be a field
		// of some wired component.
		Hide ("exitdialog", "settingpanalactive", "nextlvlsare", "backbtnis", "previoulvlare", "level16camera", "level1camera");
	}

	static void CarSelection ()
	{
		Wire<selectcar> (new GameObject ("selectcar"));
		Hide ("SecondCar", "ThirdCar", "adimage");
	}

	static void Gameplay ()
	{
		var game = Wire<gamecntroler> (new GameObject ("gamecontroller"));
		// Each of the three cars gets a body and an anti-roll bar; the bar's wheel fields get
		// objects named wheel1 and wheel2 for every car, so a lookup by name finds car 0's, the
		// first made.
		foreach (var car in game.Mainplayer) {
			car.AddComponent<Rigidbody> ();
			Wire<TSAntiRollBar> (car);
		}
		game.rccmaincamera.AddComponent<VehicleCameraController> ();
		// The clock starts unpaused at zero, with star times 30, 60 and 90 seconds that
		// GameplayTests reads back.
		var clock = Wire<timeManager> (game.timemangerobj);
		clock.pause = false;
		clock.LevelTime = 0;
		clock.firstStarTime = 30;
		clock.SecondStarTime = 60;
		clock.ThirdStarTime = 90;
		Wire<gameplaycontrl> (new GameObject ("gameplaycontrl"));
		var pedestrian = new GameObject ("pedestrian");
		pedestrian.AddComponent<Rigidbody> ();
		pedestrian.AddComponent<Animator> ();
		Wire<TSTrafficAI> (pedestrian);
		pedestrian.AddComponent<PedestrianController> ();
		// Every car and level-data object starts inactive; GameplayTests expects only the chosen
		// ones active after the first frames.
		foreach (var hidden in game.Mainplayer.Concat (game.levelsdata))
			hidden.SetActive (false);
		Hide ("pausedialog", "gameoverdialog", "levlecompletedialog", "levleallgamecomplet", "timeoverdialog");
	}

	/// <summary>Adds T to the object and gives each of its public object fields an object of its own, named after the field.</summary>
	static T Wire<T> (GameObject owner) where T : Component
	{
		var component = owner.AddComponent<T> ();
		foreach (var field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			var type = field.FieldType;
			// Fields are matched in this order; any other type, such as int or string, keeps its
			// default.
			if (type == typeof (GameObject))
				field.SetValue (component, new GameObject (field.Name));
			else if (type == typeof (GameObject[]))
				field.SetValue (component, Enumerable.Range (0, arrays.GetValueOrDefault (field.Name)).Select (i => new GameObject (field.Name + i)).ToArray ());
			else if (typeof (Component).IsAssignableFrom (type)) {
				var part = new GameObject (field.Name);
				field.SetValue (component, part.GetComponent (type) ?? part.AddComponent (type));
			} else if (type == typeof (Sprite))
				field.SetValue (component, new Sprite { name = field.Name });
		}
		return component;
	}

	/// <summary>
	/// An unknown name gives a null FieldInfo and so a NullReferenceException.
	/// </summary>
	static GameObject Field (object component, string name) => (GameObject)component.GetType ().GetField (name).GetValue (component);

	static void Hide (params string[] names)
	{
		foreach (var name in names)
			Find (name).SetActive (false);
	}

	/// <summary>The loaded scene's object of that name, active or not.</summary>
	public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name) ?? throw new ArgumentException ("no object " + name);

	public static void Run (string line)
	{
		// Blank lines do nothing and print no status line.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// A failed command is reported and the loop goes on; the status line follows every
		// command, failed or not.
		try {
			Do (words);
		} catch (Exception e) {
			// A method called through reflection wraps the script's own exception, so the inner
			// message is the one shown.
			Console.WriteLine ($"can't do '{line}': {(e as TargetInvocationException)?.InnerException?.Message ?? e.Message}");
		}
		Console.WriteLine ($"[scene {Engine.sceneIndex} {Engine.sceneName}, time scale {Time.timeScale}, audio paused {AudioListener.pause}]");
	}

	static void Do (string[] words)
	{
		switch (words[0]) {
		case "wait":
			// Frames are 1/60 s each: wait 0.1 plays 6 frames and wait 29.9 plays 1794. While the
			// time scale is 0 the frames still run, but game time does not move.
			for (int i = (int)Math.Round (float.Parse (words[1], CultureInfo.InvariantCulture) * 60); i > 0 && !Engine.quit; i--)
				Engine.Frame ();
			break;
		case "key":
			// The key is held for exactly one frame.
			Engine.held.Add (Enum.Parse<KeyCode> (words[1]));
			Engine.Frame ();
			Engine.held.Clear ();
			break;
		case "click":
			// The first MonoBehaviour in object order with a public method of that name gets the
			// click, whether its object is active or not; further words become int arguments, as
			// in click levelbtn 3.
			var target = Engine.objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).FirstOrDefault (c => c.GetType ().GetMethod (words[1]) != null)
				?? throw new ArgumentException ("nothing in this scene has " + words[1]);
			target.GetType ().GetMethod (words[1]).Invoke (target, words.Skip (2).Select (n => (object)int.Parse (n)).ToArray ());
			// A scene load the method asked for happens at the end of this frame, so it is done
			// when the command returns.
			Engine.Frame ();
			break;
		case "set":
			var (owner, member) = Member (Find (words[1]), words[2]);
			var type = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
			// A Vector3 is written x,y,z, as in set pedestrian velocity 0,0,1; other types go
			// through Convert with the invariant culture, so 0.5 always takes a dot.
			var value = type == typeof (Vector3) ? Vector (words[3]) : Convert.ChangeType (words[3], type, CultureInfo.InvariantCulture);
			(member as FieldInfo)?.SetValue (owner, value);
			(member as PropertyInfo)?.SetValue (owner, value);
			break;
		case "show":
			var shown = Find (words[1]);
			// Without a member path only the object's own active flag is printed.
			if (words.Length < 3) {
				Console.WriteLine ($"{words[1]} active {shown.activeSelf}");
				break;
			}
			var (holder, part) = Member (shown, words[2]);
			// Values print through ToString: a component prints its object's name, a Sprite the
			// field name Wire gave it.
			Console.WriteLine ($"{words[1]} {words[2]} {Value (holder, part)}");
			break;
		case "prefs":
			Console.WriteLine (string.Join (", ", Engine.prefs.Select (p => $"{p.Key}={p.Value}")));
			break;
		default:
			throw new ArgumentException ("unknown command " + words[0]);
		}
	}

	/// <summary>A public field or property of one of the object's components; a dotted path reaches into a member's own members.</summary>
	static (object owner, MemberInfo member) Member (GameObject target, string path)
	{
		var names = path.Split ('.');
		// Picks the first component with any public member of the first name; set wheel1
		// compression 0.3 finds TSSimpleCar_Wheel and its field compression.
		object owner = target.GetComponents<Component> ().FirstOrDefault (c => c.GetType ().GetMember (names[0]).Length > 0)
			?? throw new ArgumentException ($"{target.name} has no {names[0]}");
		for (int i = 0; ; i++) {
			var member = owner.GetType ().GetMember (names[i]).FirstOrDefault () ?? throw new ArgumentException ($"no {names[i]}");
			if (i == names.Length - 1)
				return (owner, member);
			// Each name but the last moves owner on to that member's value.
			owner = Value (owner, member);
		}
	}

	static object Value (object owner, MemberInfo member) => member is FieldInfo field ? field.GetValue (owner) : ((PropertyInfo)member).GetValue (owner);

	static Vector3 Vector (string text)
	{
		// Needs at least three comma-separated numbers; any more are ignored.
		var xyz = text.Split (',').Select (n => float.Parse (n, CultureInfo.InvariantCulture)).ToArray ();
		return new Vector3 (xyz[0], xyz[1], xyz[2]);
	}
}
