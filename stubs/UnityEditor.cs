// A plain stand-in for the Unity editor, not the editor: only the UnityEditor members that the
// scripts call, plus what example/ (the host) needs to open the window. Its IMGUI draws to the console.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEditor
{
	public class MenuItem : Attribute
	{
		public readonly string menuItem;
		public MenuItem(string itemName) { menuItem = itemName; }
	}

	public static class EditorApplication
	{
		/// <summary>Runs the static method that carries the MenuItem of this path, as a click on the menu does.</summary>
		public static bool ExecuteMenuItem(string menuItemPath)
		{
			var method = typeof(MenuItem).Assembly.GetTypes().SelectMany(type => type.GetMethods())
				.FirstOrDefault(m => m.GetCustomAttribute<MenuItem>()?.menuItem == menuItemPath);
			method?.Invoke(null, null);
			return method != null;
		}
	}

	public class EditorWindow : ScriptableObject
	{
		static readonly Dictionary<Type, EditorWindow> windows = new Dictionary<Type, EditorWindow>();
		public GUIContent titleContent;
		public Vector2 minSize;

		public static EditorWindow GetWindow(Type t)
		{
			return windows.TryGetValue(t, out var window) ? window : windows[t] = (EditorWindow)Activator.CreateInstance(t);
		}
	}

	public static class EditorStyles
	{
		public static GUIStyle boldLabel, miniLabel, miniButton, miniButtonLeft, miniButtonMid, miniButtonRight;
	}

	public static class EditorGUILayout
	{
		public static void LabelField(string label, GUIStyle style) { Console.WriteLine(label); }
		public static void Space() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }

		/// <summary>Returns the number typed in this pass held between the bounds, else the value passed.</summary>
		public static float Slider(string label, float value, float leftValue, float rightValue)
		{
			if (float.TryParse(GUILayout.userAction, out var typed))
				value = Math.Clamp(typed, leftValue, rightValue);
			Console.WriteLine(label + " " + value);
			return value;
		}
	}

	public static class Selection
	{
		public static GameObject[] gameObjects = new GameObject[0];
	}

	/// <summary>Reaches a field of the target by its dotted path and holds edits until they are applied.</summary>
	public class SerializedObject
	{
		readonly UnityEngine.Object target;
		readonly Dictionary<string, object> edits = new Dictionary<string, object>();

		public SerializedObject(UnityEngine.Object obj) { target = obj; }

		public SerializedProperty FindProperty(string propertyPath)
		{
			object owner = null, value = target;
			FieldInfo field = null;
			foreach (var name in propertyPath.Split('.'))
			{
				owner = value;
				field = owner?.GetType().GetField(name);
				if (field == null)
					return null;
				value = field.GetValue(owner);
			}
			return new SerializedProperty(edits, propertyPath, owner, field);
		}

		public bool ApplyModifiedProperties()
		{
			foreach (var edit in edits)
				FindProperty(edit.Key).Write(edit.Value);
			edits.Clear();
			return true;
		}
	}

	public class SerializedProperty
	{
		readonly Dictionary<string, object> edits;
		readonly string path;
		readonly object owner;
		readonly FieldInfo member;

		internal SerializedProperty(Dictionary<string, object> edits, string path, object owner, FieldInfo field)
		{
			this.edits = edits; this.path = path; this.owner = owner; this.member = field;
		}

		internal void Write(object value) { member.SetValue(owner, value); }

		public float floatValue
		{
			get => (float)(edits.GetValueOrDefault(path) ?? member.GetValue(owner));
			set => edits[path] = value;
		}

		/// <summary>A copy of the curve, held as an edit when set.</summary>
		public AnimationCurve animationCurveValue
		{
			get => new AnimationCurve { keys = ((AnimationCurve)(edits.GetValueOrDefault(path) ?? member.GetValue(owner))).keys };
			set => edits[path] = value;
		}
	}
}
