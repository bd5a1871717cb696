using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as a scene would and runs frames; every test starts from a clean engine.</summary>
public abstract class Scene
{
	protected Scene()
	{
		Host.Reset();
	}

	protected static GameObject Make(string name = "go", string tag = "Untagged", bool active = true)
	{
		GameObject go = Level.Make(name, Vector3.zero, tag);
		go.SetActive(active);
		return go;
	}

	protected static T Add<T>(string name = "go") where T : Component, new() { return Make(name).AddComponent<T>(); }

	/// <summary>A private inspector field.</summary>
	protected static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	protected static void Run(float seconds, float frame = 0.1f)
	{
		for (float t = 0; t < seconds - 1e-4f; t += frame) Host.Step(frame);
	}

	protected static void Key(string name) { Host.PressKey(name); Host.Step(0.1f); }
}
