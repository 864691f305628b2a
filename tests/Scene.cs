using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: an empty scene before it, no exception logged by the game after it, and the
/// few steps that set a scene up the way a scene file would.
/// </summary>
public abstract class Scene : IDisposable
{
	protected Scene()
	{
		Host.Clear();
		RespawnMenuV2.playerIsDead = false;
	}

	public void Dispose()
	{
		Assert.DoesNotContain(Host.Logs, l => l.Contains("Exception"));
	}

	// The setup sets the inspector's values before Awake, as a scene file does.
	protected static T Add<T>(string name = "Object", string tag = "Untagged", Action<T> setup = null) where T : Component
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.SetActive(false);
		T component = o.AddComponent<T>();
		if (setup != null) setup(component);
		o.SetActive(true);
		return component;
	}

	// Gives every GameObject field that the inspector left empty an object of the field's name,
	// hidden unless asked, as panels start.
	protected static T Fill<T>(T component, bool active = false) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(component) == null)) {
			GameObject o = new GameObject(f.Name);
			o.SetActive(active);
			f.SetValue(component, o);
		}
		return component;
	}

	protected static void Tap(KeyCode key)
	{
		Host.Press(key);
		Host.Frame();
		Host.Release(key);
		Host.Frame();
	}

	// A press and a release, then a frame that shows what the click changed.
	protected static void Click(float x, float y, int button = 0)
	{
		Host.Mouse(EventType.MouseDown, button, x, y);
		Host.Frame();
		Host.Mouse(EventType.MouseUp, button, x, y);
		Host.Frames(2);
	}

	protected static void Active(bool expected, params GameObject[] objects)
	{
		foreach (GameObject o in objects) Assert.True(o.activeSelf == expected, o.name + " should be " + (expected ? "shown" : "hidden"));
	}

	protected static bool Shows(string text)
	{
		return Host.Drawn.Any(d => d.text == text);
	}

	protected static T Get<T>(object target, string field)
	{
		for (Type t = target.GetType(); ; t = t.BaseType) {
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null) return (T)f.GetValue(target);
		}
	}
}
