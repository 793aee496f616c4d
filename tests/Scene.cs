using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds scenes as Unity would load them: objects under an inactive root, their fields wired, then
/// the root switched on so Awake and OnEnable run in order.
/// </summary>
static class Scene
{
	public static GameObject Obj(string name, Transform parent, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		return go;
	}

	public static T Add<T>(string name, Transform parent, string tag = "Untagged") where T : Component, new()
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	public static GameObject Root()
	{
		GameObject root = Obj("Scene", null);
		root.SetActive(false);
		return root;
	}

	/// <summary>Fills each unset public object field, and arrays of 8, with a child object of that
	/// type, as the editor's scene wiring would: plain objects start hidden, panels get a shown and
	/// a hidden position.</summary>
	public static T Wire<T>(T script) where T : Component
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(script) != null) continue;
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) continue;
			if (!f.FieldType.IsArray) { f.SetValue(script, Part(script.transform, f.Name, t)); continue; }
			Array parts = Array.CreateInstance(t, 8);
			for (int i = 0; i < 8; i++) parts.SetValue(Part(script.transform, f.Name + i, t), i);
			f.SetValue(script, parts);
		}
		return script;
	}

	static object Part(Transform parent, string name, Type t)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(t != typeof(GameObject));
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		object part = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
		if (part is AnimateTweenUsingPositionArray panel)
		{
			panel.positions = new[] { Vector3.zero, new Vector3(0f, 1000f, 0f) };
			panel.transform.localPosition = panel.positions[1];
		}
		return part;
	}

	/// <summary>An inactive enemy prefab: a body sphere and a "Head" sphere 2 units above it.</summary>
	public static T EnemyPrefab<T>(Transform parent) where T : EnemyScript, new()
	{
		GameObject go = Obj(typeof(T).Name, parent, "enemy");
		go.SetActive(false);
		go.AddComponent<Collider>().radius = 1f;
		go.AddComponent<Rigidbody>();
		T enemy = go.AddComponent<T>();
		enemy.deathSound = go.AddComponent<AudioSource>();
		GameObject head = Obj("Head", go.transform);
		head.transform.localPosition = new Vector3(0f, 2f, 0f);
		head.AddComponent<Collider>().radius = 0.5f;
		return Wire(enemy);
	}

	public static int Count(string line)
	{
		return Host.Logged.FindAll(l => l == line).Count;
	}
}
