// Does the editor's and the player's part on the stand-in in stubs/: builds what a scene would
// hold, hands each line of standard input to the scripts and prints what they did.
using System;
using System.Linq;
using UnityEditor;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	/// <summary>The values that Scale multiplies, as SerializedObject.FindProperty reaches them.</summary>
	public static readonly string[] values = ("startSize startSpeed gravityModifier ShapeModule.boxX ShapeModule.boxY ShapeModule.boxZ"
		+ " ShapeModule.radius VelocityModule.x.scalar VelocityModule.y.scalar VelocityModule.z.scalar ClampVelocityModule.x.scalar"
		+ " ClampVelocityModule.y.scalar ClampVelocityModule.z.scalar ClampVelocityModule.magnitude.scalar ForceModule.x.scalar"
		+ " ForceModule.y.scalar ForceModule.z.scalar").Split(' ');

	public static void Main(string[] args)
	{
		if (args.FirstOrDefault() == "editor")
		{
			var systems = BuildWeather();
			Selection.gameObjects = systems.Select(s => s.gameObject).Where(o => args.Contains(o.name)).ToArray();
			var window = OpenWindow();
			Console.WriteLine("Window: " + window.titleContent.text + ", at least " + window.minSize.x + " x " + window.minSize.y);
			for (string line; (line = Console.ReadLine()) != null;)
			{
				Pass(window, line);
				foreach (var system in systems)
					Console.WriteLine(Describe(system));
			}
		}
		else if (args.FirstOrDefault() == "play")
		{
			var manager = BuildGame();
			for (string line; !Application.quitCalled && (line = Console.ReadLine()) != null;)
			{
				Frame(line);
				var player = manager.playerAnimator;
				Console.WriteLine($"scene loaded: {SceneManager.loadedScene ?? "none"}, quit: {Application.quitCalled}, unfurl: "
					+ $"{manager.mapAnimator.GetBool("unfurl")}, mapDisplayed: {manager.mapDisplayed}, moveOnscreen: "
					+ $"{player.GetBool("moveOnscreen")}, moveOffscreen: {player.GetBool("moveOffscreen")}");
			}
		}
		else
			Console.WriteLine("usage: editor NAME... | play");
	}

	/// <summary>Rain with its child Drops, and Snow: every value non-zero, particles alive.</summary>
	public static ParticleSystem[] BuildWeather()
	{
		var rain = System("Rain", 1);
		var drops = System("Drops", 2);
		drops.transform.SetParent(rain.transform);
		drops.transform.localPosition = new Vector3(1, 2, 3);
		return new[] { rain, drops, System("Snow", 3) };
	}

	static ParticleSystem System(string name, float value)
	{
		var system = new GameObject(name).AddComponent<ParticleSystem>();
		var serialized = new SerializedObject(system);
		foreach (var path in values)
			serialized.FindProperty(path).floatValue = value;
		serialized.ApplyModifiedProperties();
		system.VelocityModule.x.maxCurve.keys = new[] { new Keyframe { value = value }, new Keyframe { value = -value } };
		system.particleCount = 10;
		return system;
	}

	public static PixelWeatherScaler OpenWindow()
	{
		EditorApplication.ExecuteMenuItem("Window/Pixel Weather Scale Tool");
		return (PixelWeatherScaler)EditorWindow.GetWindow(typeof(PixelWeatherScaler));
	}

	/// <summary>One OnGUI pass in which the user clicks the button of this label or types this number.</summary>
	public static void Pass(PixelWeatherScaler window, string action)
	{
		GUILayout.userAction = action;
		window.OnGUI();
	}

	public static string Describe(ParticleSystem system)
	{
		var serialized = new SerializedObject(system);
		return system.gameObject.name + ": playing " + system.isPlaying + ", paused " + system.isPaused + ", particles "
			+ system.particleCount + ", position " + system.transform.localPosition
			+ string.Concat(values.Select(path => ", " + path + " " + serialized.FindProperty(path).floatValue))
			+ ", curve keys " + string.Join(" ", system.VelocityModule.x.maxCurve.keys.Select(k => k.value));
	}

	/// <summary>What the scene would hold, with GameManager's references assigned.</summary>
	public static GameManager BuildGame()
	{
		var manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.playerAnimator = new GameObject("Player").AddComponent<Animator>();
		manager.mapAnimator = new GameObject("Map").AddComponent<Animator>();
		sceneChanger = new GameObject("TitleScreen").AddComponent<SceneChanger>();
		sceneChanger.SendMessage("Start");
		return manager;
	}

	static SceneChanger sceneChanger;

	/// <summary>One frame: the player's animator enters and leaves the named behaviour's state, or else
	/// the words are the input (released buttons, held keys, Axis=value) for the title screen's Update.</summary>
	public static void Frame(string line)
	{
		SceneManager.loadedScene = null;
		var behaviour = typeof(GameManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == line && t.IsSubclassOf(typeof(StateMachineBehaviour)));
		if (behaviour != null)
		{
			var (state, player) = ((StateMachineBehaviour)Activator.CreateInstance(behaviour), GameManager.instance.playerAnimator);
			state.OnStateEnter(player, new AnimatorStateInfo(), 0);
			state.OnStateExit(player, new AnimatorStateInfo(), 0);
			return;
		}
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Input.buttonsUp = words.Where(w => !w.Contains('=')).ToHashSet();
		Input.keysHeld = Input.buttonsUp;
		Input.axes = words.Where(w => w.Contains('=')).ToDictionary(w => w.Split('=')[0], w => float.Parse(w.Split('=')[1]));
		sceneChanger.SendMessage("Update");
	}
}
