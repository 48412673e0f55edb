// Stand-in for the third-party ObjectPool script: pools of copies of a prefab. A copy is free while
// it is inactive.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	internal static Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>>();

	public static void CreatePool<T>(T prefab, int count) where T : Component
	{
		pools[prefab] = new List<Component>();
		for (int i = 0; i < count; i++)
		{
			addCopy(prefab).gameObject.SetActive(false);
		}
	}

	internal static T addCopy<T>(T prefab) where T : Component
	{
		T copy = Object.Instantiate(prefab);
		pools[prefab].Add(copy);
		return copy;
	}
}

public static class ObjectPoolExtensions
{
	public static T Spawn<T>(T prefab, Vector3 position) where T : Component
	{
		T copy = (T)ObjectPool.pools[prefab].Find(c => !c.gameObject.activeSelf) ?? ObjectPool.addCopy(prefab);
		copy.transform.position = position;
		copy.gameObject.SetActive(true);
		return copy;
	}
}
