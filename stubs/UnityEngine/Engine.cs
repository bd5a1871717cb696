// Stand-in for the Unity engine: time, input, player prefs, application, screen, debug output,
// layers, the enums and the attributes that the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum ForceMode { Force = 0, Impulse = 1 }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedBelow = 4 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static string[] GetJoystickNames() { return new string[0]; }
		public static void ResetInputAxes() { }
		public static int touchCount { get { return Host.touches.Count; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }
		public static bool anyKeyDown { get { return Host.keys.Count > 0; } }
		public static bool GetKeyDown(string name) { return Host.keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key.ToString().ToLowerInvariant()); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
	}

	public static class Application
	{
		/// <summary>The host builds the scene that is named here.</summary>
		public static string loadedLevelName = "";
		public static void LoadLevel(string name) { loadedLevelName = name; }
		public static void OpenURL(string url) { Host.openedURLs.Add(url); }
		public static void Quit() { Host.quitCalled = true; }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		/// <summary>There is no renderer, so nothing is drawn.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) { int l; return Host.layers.TryGetValue(layerName, out l) ? l : -1; }
	}

	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
