// Stand-in for the ObjectPool package: a real pool. Recycled objects are deactivated and handed out
// again by the next Spawn of the same prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	internal static Dictionary<Component, Stack<Component>> pooled = new Dictionary<Component, Stack<Component>>();
	internal static Dictionary<Component, Component> spawned = new Dictionary<Component, Component>();

	static ObjectPool()
	{
		Host.Resetting += () => { pooled.Clear(); spawned.Clear(); };
	}

	public static void CreatePool<T>(T prefab) where T : Component
	{
		if (!pooled.ContainsKey(prefab)) pooled[prefab] = new Stack<Component>();
	}
}

public static class ObjectPoolExtensions
{
	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		ObjectPool.CreatePool(prefab);
		Stack<Component> free = ObjectPool.pooled[prefab];
		while (free.Count > 0 && !free.Peek()) free.Pop();
		T obj = free.Count > 0 ? (T)free.Pop() : (T)Object.Instantiate(prefab);
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.gameObject.SetActive(true);
		ObjectPool.spawned[obj] = prefab;
		return obj;
	}

	public static void Recycle<T>(this T obj) where T : Component
	{
		Component prefab;
		if (!ObjectPool.spawned.TryGetValue(obj, out prefab))
		{
			Object.Destroy(obj.gameObject);
			return;
		}
		ObjectPool.spawned.Remove(obj);
		obj.gameObject.SetActive(false);
		ObjectPool.pooled[prefab].Push(obj);
	}
}
