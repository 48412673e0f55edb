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
			T copy = Object.Instantiate(prefab);
			copy.gameObject.SetActive(false);
			pools[prefab].Add(copy);
		}
	}
}

public static class ObjectPoolExtensions
{
	public static T Spawn<T>(T prefab, Vector3 position) where T : Component
	{
		List<Component> pool = ObjectPool.pools[prefab];
		T copy = (T)pool.Find(c => !c.gameObject.activeSelf);
		if (copy == null)
		{
			copy = Object.Instantiate(prefab);
			pool.Add(copy);
		}
		copy.transform.position = position;
		copy.gameObject.SetActive(true);
		return copy;
	}
}
