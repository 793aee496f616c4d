// Stand-in for the object pool plug-in: the game creates pools but never spawns from them, so
// CreatePool keeps nothing.
using UnityEngine;

public static class ObjectPool
{
	public static void CreatePool<T>(this T prefab) where T : Component
	{
	}
}
