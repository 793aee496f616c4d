// Stand-in for the object pool plug-in: CreatePool keeps a pool entry for the prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	static readonly HashSet<Component> pooled = new HashSet<Component>();

	public static void CreatePool<T>(this T prefab) where T : Component
	{
		pooled.Add(prefab);
	}
}
