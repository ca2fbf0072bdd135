// Stand-in for PoolManager (namespace PathologicalGames): named pools of reusable objects.
// Host-facing: PoolManager.Pools.Create(name) makes a pool, and SpawnPool.RegisterPrefab(name, make)
// gives the factory that builds a new instance of a prefab (the stand-in cannot clone objects).
// Spawn reactivates a despawned instance of that prefab or makes a new one, then sends OnSpawned;
// Despawn sends OnDespawned and deactivates. Parenting is left to the callers.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly PoolTable Pools = new PoolTable();
    }

    public class PoolTable : Dictionary<string, SpawnPool>
    {
        public SpawnPool Create(string name) => this[name] = new SpawnPool();
    }

    public class SpawnPool
    {
        readonly Dictionary<string, Func<Transform>> prefabs = new Dictionary<string, Func<Transform>>();
        public readonly Dictionary<string, List<Transform>> instances = new Dictionary<string, List<Transform>>();
        readonly HashSet<Transform> spawned = new HashSet<Transform>();

        public void RegisterPrefab(string name, Func<Transform> make)
        {
            prefabs[name] = make;
            instances[name] = new List<Transform>();
        }

        public Transform Spawn(string prefabName)
        {
            if (!prefabs.TryGetValue(prefabName, out var make)) throw new KeyNotFoundException("No prefab \"" + prefabName + "\" in the pool");
            var list = instances[prefabName];
            var t = list.Find(i => !spawned.Contains(i));
            if (t == null) list.Add(t = make());
            spawned.Add(t);
            t.gameObject.SetActive(true);
            t.gameObject.SendMessage("OnSpawned");
            return t;
        }

        public void Despawn(Transform t)
        {
            spawned.Remove(t);
            t.gameObject.SendMessage("OnDespawned");
            t.gameObject.SetActive(false);
        }
    }
}
