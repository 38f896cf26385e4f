// Stand-in for DarkTonic's PoolBoss (the object pool that comes with Master Audio): hands out copies
// of the prefabs that the scene registered by name, reusing despawned (inactive) ones.
// The scene registers a builder per item (Register); registrations are dropped on Engine.Reset and,
// when the scene's "PoolBoss" object carries this component, when that scene unloads.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolBoss : MonoBehaviour
{
	class Item
	{
		public Func<GameObject> build;                        // makes one inactive copy of the prefab
		public readonly List<GameObject> copies = new List<GameObject>();
	}

	static readonly Dictionary<string, Item> items = new Dictionary<string, Item>();

	static PoolBoss()
	{
		Engine.OnReset += items.Clear;
	}

	// The scene's pool goes with the scene.
	void OnDestroy() { items.Clear(); }

	// Registers (or replaces) the pool item ITEMNAME; BUILD makes one inactive copy of its prefab.
	public static void Register(string itemName, Func<GameObject> build)
	{
		items[itemName] = new Item { build = build };
	}

	// Takes a despawned copy of ITEMNAME (or makes one), places it at POSITION/ROTATION, activates it
	// (Awake the first time, OnEnable every time) and returns its transform; null for an unknown name.
	public static Transform SpawnInPool(string itemName, Vector3 position, Quaternion rotation)
	{
		Item item;
		if (itemName == null || !items.TryGetValue(itemName, out item))
		{
			Engine.Print("error: no pool item " + itemName);
			return null;
		}
		item.copies.RemoveAll(c => c == null);
		GameObject copy = item.copies.Find(c => !c.activeSelf);
		if (copy == null)
		{
			copy = item.build();
			if (copy == null)
			{
				Engine.Print("error: no pool item " + itemName);
				return null;
			}
			item.copies.Add(copy);
		}
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.SetActive(true);
		return copy.transform;
	}

	// Returns a spawned copy to its pool: it is deactivated (OnDisable runs) until spawned again.
	public static void Despawn(Transform spawned)
	{
		if (spawned == null) return;
		spawned.gameObject.SetActive(false);
	}
}
