// Stand-in for PathologicalGames PoolManager: named pools (created on first use if the scene has none) spawn prefab clones as active children of the pool and deactivate them on despawn for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict : Dictionary<string, SpawnPool>
	{
		public new SpawnPool this[string poolName]
		{
			get { SpawnPool p; return TryGetValue(poolName, out p) && p != null ? p : Create(poolName); }
			set { base[poolName] = value; }
		}
		public SpawnPool Create(string poolName)
		{
			SpawnPool p = new GameObject(poolName).AddComponent<SpawnPool>();
			p.poolName = poolName;
			base[poolName] = p;
			return p;
		}
	}

	// Prefabs are found by name in `prefabs`, else by Resources.Load(name) (so the host registers e.g. "traffic1").
	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
		readonly List<Transform> items = new List<Transform>();
		readonly List<string> itemPrefabs = new List<string>();

		void Awake() { PoolManager.Pools[poolName == "" ? name : poolName] = this; }

		public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
		{
			Transform t;
			for (int i = 0; i < items.Count; i++)
			{
				t = items[i];
				if (itemPrefabs[i] == prefabName && t != null && !t.gameObject.activeSelf)
				{
					t.position = pos;
					t.rotation = rot;
					t.gameObject.SetActive(true);
					return t;
				}
			}
			Transform prefab;
			if (!prefabs.TryGetValue(prefabName, out prefab) || prefab == null)
			{
				GameObject g = Resources.Load(prefabName) as GameObject;
				if (g == null) throw new System.ArgumentException("pool " + name + ": no prefab " + prefabName);
				prefabs[prefabName] = prefab = g.transform;
			}
			t = ((GameObject)Instantiate(prefab.gameObject, pos, rot, transform)).transform;
			t.gameObject.SetActive(true);
			items.Add(t);
			itemPrefabs.Add(prefabName);
			return t;
		}
		public void Despawn(Transform instance) { instance.gameObject.SetActive(false); }
	}
}
