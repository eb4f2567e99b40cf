// Stand-in for the PoolManager asset (PathologicalGames): named pools that spawn copies of
// prefabs and keep despawned ones for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        private Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        private List<Transform> despawned = new List<Transform>();

        void Awake()
        {
            PoolManager.Pools[poolName] = this;
        }

        /// <summary>Reuses a despawned instance of the prefab or makes one, activates it and sends
        /// it OnSpawned.</summary>
        public Transform Spawn(Transform prefab)
        {
            Transform instance = null;
            foreach (Transform t in despawned)
            {
                if (prefabOf[t] == prefab)
                {
                    instance = t;
                    break;
                }
            }
            if (instance != null)
            {
                despawned.Remove(instance);
            }
            else
            {
                instance = Instantiate(prefab);
                instance.parent = transform;
                prefabOf[instance] = prefab;
            }
            instance.gameObject.SetActive(true);
            instance.SendMessage("OnSpawned");
            return instance;
        }

        /// <summary>Deactivates the instance where it is, sends it OnDespawned and keeps it.</summary>
        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            instance.SendMessage("OnDespawned");
            if (prefabOf.ContainsKey(instance) && !despawned.Contains(instance)) despawned.Add(instance);
        }
    }
}
