// The engine's part for the scripts in src/: builds each scene's objects, runs frames, takes one
// typed command a line and prints what each frame draws.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Player
{
	public static void Main()
	{
		var player = new Player();
		string line;
		// The loop stops at end of input, or once Application.Quit has set Engine.quit during a
		// frame.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			player.Command(line);
	}

	public Player()
	{
		// Reset clears objects, routines, PlayerPrefs, time and screen size. The sceneLoader must
		// be set before Load, which calls it to build MainMenu. The first frame then runs Start on
		// every behaviour and prints the opening screen.
		Engine.Reset();
		Engine.sceneLoader = Build;
		Engine.Load("MainMenu");
		Frames(1);
	}

	public void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Each accepted command runs one frame, so an empty line (case null) just advances and
		// redraws.
		int frames = 1;
		try
		{
			switch (words.FirstOrDefault())
			{
			case null:
				break;
			case "click":
				// FirstOrDefault on this tuple list gives a default tuple when nothing matches, so
				// the missing case shows up as a null style on the next line.
				var control = GUI.drawn.FirstOrDefault(c => c.style == words[1]);
				if (control.style == null) throw new FormatException("no " + words[1] + " on screen");
				// The click lands at the centre of the rect as drawn, which is already scaled by
				// GUI.matrix. For example (15, 120, 64, 64) gives (47, 152). The next frame's
				// click pass consumes it.
				GUI.click = (control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
				break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode>(words[1]);
				break;
			case "mouse":
				Input.mouseX = Number(words[1]);
				Input.mouseY = Number(words[2]);
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "destroy":
				UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag(words[1]).FirstOrDefault()
					?? throw new FormatException("no " + words[1] + " left"));
				break;
			case "send":
				(GameObject.Find(words[1]) ?? throw new FormatException("no " + words[1])).SendMessage(words[2]);
				break;
			case "screen":
				Screen.width = int.Parse(words[1]);
				Screen.height = int.Parse(words[2]);
				break;
			case "wait":
				// The wait is rounded up to whole frames. For example "wait 0.03" divided by 0.02
				// gives 1.5, so 2 frames run.
				frames = (int)Math.Ceiling(Number(words[1]) / Engine.frameTime);
				break;
			default:
				throw new FormatException("unknown command " + words[0]);
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			// Only these parse and lookup errors are reported as "? message", and then no frame
			// runs. A missing argument arrives here as IndexOutOfRangeException. Any other
			// exception propagates to the caller.
			Console.WriteLine("? " + e.Message);
			return;
		}
		Frames(frames);
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static void Frames(int count)
	{
		var scene = Engine.scene;
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
		// A level loaded at the end of a frame is first drawn by the frame after it.
		if (Engine.scene != scene && !Engine.quit)
			Engine.Frame();
		// The printout is the scene name, then every control from the last GUI pass, then each
		// active object's name. The rotation is appended only when it is not zero.
		Console.WriteLine("== " + Engine.scene);
		foreach (var c in GUI.drawn)
			Console.WriteLine($"{c.kind} {c.style} {c.rect} \"{c.text}\"");
		foreach (var o in Engine.Active())
		{
			var rotation = o.transform.localEulerAngles;
			Console.WriteLine(rotation.x == 0 && rotation.y == 0 && rotation.z == 0 ? o.name : o.name + " " + rotation);
		}
	}

	/// <summary>
	/// Build is the Engine.sceneLoader. The object names it gives ("Sound", "Admob", "Player",
	/// "LevelMapScript") are what Find, FindObjectOfType and the "send" command look up. A scene
	/// name not listed here builds nothing.
	/// </summary>
	static void Build(string scene)
	{
		switch (scene)
		{
		case "MainMenu":
			// AddComponent runs Sound's Awake before the two sources are assigned. Start only runs
			// in the next frame, by which point both are set.
			var sound = Add<Sound>("Sound");
			sound.backGround = Source(sound, "music");
			sound.fxSound = Source(sound, "click");
			Add<GoogleMobileAdsDemoScript>("Admob");
			Add<MainMenu>("MainMenu");
			break;
		case "SelectObjective":
			Add<SelectGameMode>("SelectGameMode");
			break;
		case "LevelMap":
			Add<LevelMapScript>("LevelMapScript");
			break;
		case "ObjectiveScene":
			Add<GoogleMobileAdsDemoScript>("Admob");
			var levels = Add<LevelsActive>("LevelsActive");
			// The mission objects start active and the per-animal level objects start inactive.
			levels.Missions = Objects("Mission", 4, true);
			levels.Rabbit = Objects("Rabbit", 5, false);
			levels.Zebar = Objects("Zebar", 5, false);
			levels.Fox = Objects("Fox", 5, false);
			levels.Bear = Objects("Bear", 5, false);
			Add<MissionCompletion>("MissionCompletion");
			// The Enemy tag is what the "destroy Enemy" command searches for, taking one enemy
			// each time.
			Objects("Enemy", 3, true).ToList().ForEach(o => o.tag = "Enemy");
			// The Rigidbody is added after MouseLook's Awake has already run, so only its later
			// callbacks can find it.
			Add<MouseLook>("Player").gameObject.AddComponent<Rigidbody>();
			break;
		}
	}

	/// <summary>A new object with the component, each public GUIStyle of it named after its field.</summary>
	static T Add<T>(string name) where T : Component, new()
	{
		// Type.GetFields returns public fields only, so non-public GUIStyle fields are left null.
		// The style name set here is what "click" matches and what the printed screen shows.
		var component = new GameObject(name).AddComponent<T>();
		foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
			field.SetValue(component, new GUIStyle { name = field.Name });
		return component;
	}

	static AudioSource Source(Component owner, string clip)
	{
		var source = owner.gameObject.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	static GameObject[] Objects(string name, int count, bool active)
	{
		var objects = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// Names are numbered from 1. For example Objects("Fox", 5, false) gives Fox1 to Fox5.
			objects[i] = new GameObject(name + (i + 1));
			objects[i].SetActive(active);
		}
		return objects;
	}
}
