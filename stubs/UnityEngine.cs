// A plain stand-in for the Unity engine, not the engine: only the UnityEngine members that the
// scripts call, plus what example/ (the host) needs to feed input and read results.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class ScriptableObject : Object
	{
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		/// <summary>Calls the named method, private or not, as the engine calls Awake and Update.</summary>
		public void SendMessage(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			component.SendMessage("Awake");
			return component;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent)
		{
			parent.children.Add(this);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyle
	{
	}

	public static class GUILayout
	{
		/// <summary>What the user does in this OnGUI pass: a button's label, or a number typed into a slider.</summary>
		public static string userAction;

		public static bool Button(string text, GUIStyle style)
		{
			Console.WriteLine("[" + text + "]");
			return text == userAction;
		}
	}

	public struct Keyframe
	{
		public float value;
	}

	public class AnimationCurve
	{
		Keyframe[] stored = new Keyframe[0];
		/// <summary>A copy, as in the engine: a change to the keys shows only once the array is set back.</summary>
		public Keyframe[] keys { get => (Keyframe[])stored.Clone(); set => stored = (Keyframe[])value.Clone(); }
	}

	// The serialized modules of a particle system, reached by SerializedObject.FindProperty's paths.
	public class MinMaxCurve
	{
		public float scalar;
		public AnimationCurve minCurve = new AnimationCurve(), maxCurve = new AnimationCurve();
	}

	public class ShapeModule
	{
		public float boxX, boxY, boxZ, radius;
	}

	public class AxisModule
	{
		public MinMaxCurve x = new MinMaxCurve(), y = new MinMaxCurve(), z = new MinMaxCurve();
	}

	public class ClampVelocityModule : AxisModule
	{
		public MinMaxCurve magnitude = new MinMaxCurve();
	}

	public class ParticleSystem : Component
	{
		public float startSize, startSpeed, gravityModifier;
		public ShapeModule ShapeModule = new ShapeModule();
		public AxisModule VelocityModule = new AxisModule(), ForceModule = new AxisModule();
		public ClampVelocityModule ClampVelocityModule = new ClampVelocityModule();
		public bool isPlaying, isPaused;
		public int particleCount;

		public void Play() { isPlaying = true; isPaused = false; }
		public void Pause() { isPlaying = false; isPaused = true; }
		public void Stop() { isPlaying = false; isPaused = false; }
		public void Clear() { particleCount = 0; }
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public struct AnimatorStateInfo
	{
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	/// <summary>Answers from the frame that the host sets.</summary>
	public static class Input
	{
		public static HashSet<string> buttonsUp = new HashSet<string>(), keysHeld = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButtonUp(string buttonName) => buttonsUp.Contains(buttonName);
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetKey(string name) => keysHeld.Contains(name);
	}

	public static class Application
	{
		public static bool quitCalled;
		public static void Quit() { quitCalled = true; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene last asked for; no scene is loaded.</summary>
		public static string loadedScene;
		public static void LoadScene(string sceneName) { loadedScene = sceneName; }
	}
}
