/*
 * Checks the scale window and the title-screen and map scripts through Host, which drives them on
 * the stubbed engine and editor. Each PixelWeatherScalerTests case builds fresh particle systems
 * but reuses the one window GetWindow keeps, so it sets the static Selection itself before each
 * pass. GameTests feeds Host.Frame one input line per frame and reads the static scene, quit and
 * animator flags afterwards.
 */
using System;
using System.IO;
using System.Linq;
using UnityEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the stand-in's static state and the console, so none runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PixelWeatherScalerTests
{
	/// <summary>
	/// GetWindow caches one window per type in a static table, so every test shares this instance
	/// and its scaleMultiplier.
	/// </summary>
	readonly PixelWeatherScaler window = Host.OpenWindow();
	readonly ParticleSystem[] systems = Host.BuildWeather();

	/// <summary>
	/// Swaps the console for a writer around one OnGUI pass and returns what was drawn, so a test
	/// can search labels and buttons.
	/// </summary>
	string Pass(string action)
	{
		var (console, output) = (Console.Out, new StringWriter());
		Console.SetOut(output);
		Host.Pass(window, action);
		Console.SetOut(console);
		return output.ToString();
	}

	[Fact]
	public void MenuItemOpensOneWindow()
	{
		Assert.Equal("Pixel Weather", window.titleContent.text);
		Assert.Equal(new Vector2(340, 110), window.minSize);
		Assert.Same(window, Host.OpenWindow());
	}

	[Fact]
	public void SaysWhatIsSelected()
	{
		Selection.gameObjects = new GameObject[0];
		Assert.Contains("Select a particle or weather system", Pass(""));
		Selection.gameObjects = new[] { systems[0].gameObject };
		Assert.Contains("Selected Particle : Rain", Pass(""));
		Selection.gameObjects = new[] { systems[0].gameObject, systems[2].gameObject };
		Assert.Contains("Selected Particle : 2 particles selected", Pass(""));
	}

	[Fact]
	public void ScaleMultipliesChildSystemsAgainOnEachPress()
	{
		var (rain, drops, snow) = (systems[0], systems[1], systems[2]);
		Selection.gameObjects = new[] { rain.gameObject };
		// Slider clamps a typed number into its bounds, so 9 leaves 5, and the following 0.5 sets
		// the factor that Scale uses.
		Pass("9");
		Assert.Equal(5, window.scaleMultiplier);
		Pass("0.5");
		Pass("Scale");
		// Rain starts at (0,0,0) and Drops at (1,2,3), so halving leaves Rain in place and moves
		// its child to (0.5,1,1.5); Snow, not selected, keeps 3.
		Assert.Equal(new Vector3(0, 0, 0), rain.transform.localPosition);
		Assert.Equal(new Vector3(0.5f, 1, 1.5f), drops.transform.localPosition);
		Assert.All(Host.values, path => Assert.Equal(0.5f, new SerializedObject(rain).FindProperty(path).floatValue));
		Assert.Equal(new[] { 0.5f, -0.5f }, rain.VelocityModule.x.maxCurve.keys.Select(k => k.value));
		Assert.True(rain.isPlaying && drops.isPlaying);
		Assert.Equal(3, snow.startSize);
		Pass("Scale");
		// Each press multiplies the current values again: Rain goes 1, 0.5, 0.25 and Drops goes 2,
		// 1, 0.5.
		Assert.Equal((0.25f, 0.5f), (rain.startSize, drops.startSize));
	}

	[Fact]
	public void PlayPauseStopClearActOnSelectedSystemsAndChildren()
	{
		Selection.gameObjects = new[] { systems[0].gameObject };
		Pass("Play");
		Assert.Equal(new[] { true, true, false }, systems.Select(s => s.isPlaying));
		Pass("Pause");
		Assert.Equal(new[] { true, true, false }, systems.Select(s => s.isPaused));
		Pass("Stop");
		Assert.All(systems, s => Assert.False(s.isPlaying || s.isPaused));
		Pass("Clear");
		Assert.Equal(new[] { 0, 0, 10 }, systems.Select(s => s.particleCount));
	}
}

public class GameTests
{
	readonly GameManager manager = Host.BuildGame();

	[Fact]
	public void TitleScreenLoadsBattleOnInputAndQuitsOnEscape()
	{
		// Frame clears loadedScene first, so each assertion sees only what that one frame asked
		// for.
		Host.Frame("");
		Assert.Null(SceneManager.loadedScene);
		Host.Frame("Fire1");
		Assert.Equal("battle", SceneManager.loadedScene);
		Host.Frame("Horizontal=1");
		Assert.Equal("battle", SceneManager.loadedScene);
		Assert.False(Application.quitCalled);
		// In this frame the word escape counts both as a released button and as a held key.
		Host.Frame("escape");
		Assert.Null(SceneManager.loadedScene);
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void MapStatesDriveGameManager()
	{
		// A behaviour's name runs its OnStateEnter and then its OnStateExit on the player's
		// animator.
		Host.Frame("MapAnimationTransitions");
		Assert.True(manager.mapAnimator.GetBool("unfurl"));
		Assert.False(manager.mapDisplayed);
		Host.Frame("MapFurlingAnimation");
		Assert.True(manager.mapDisplayed);
		manager.playerAnimator.SetBool("moveOnscreen", true);
		Host.Frame("FurlFinish");
		Assert.False(manager.playerAnimator.GetBool("moveOnscreen"));
		Assert.True(manager.playerAnimator.GetBool("moveOffscreen"));
	}
}
