/*
 * Pools GameObjects by name for reuse. GetObjectFromPool pops a pooled object or calls the creator
 * and records the new object's pool name; ReturnObjectToPool deactivates a recorded object and
 * pushes it onto its pool, and destroys any object it has no record of.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SG
{
    /// <summary>
    /// 对象池: objects by pool name; an empty pool makes one with the creator it is given.
    /// </summary>
    public class ResourceManager
    {
        private static ResourceManager instance;
        private Dictionary<string, Stack<GameObject>> pools = new Dictionary<string, Stack<GameObject>>();
        /// <summary>
        /// Remembers which pool each object made by GetObjectFromPool belongs to; objects from
        /// elsewhere are not in it.
        /// </summary>
        private Dictionary<GameObject, string> pooled = new Dictionary<GameObject, string>();

        public static ResourceManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResourceManager();
                }
                return instance;
            }
        }

        public GameObject GetObjectFromPool(Func<GameObject> create, string poolName, bool autoActive)
        {
            GameObject go = null;
            Stack<GameObject> pool;
            if (pools.TryGetValue(poolName, out pool))
            {
                // Popped entries that compare equal to null, such as objects destroyed while
                // pooled, are dropped until a live one is found or the pool is empty.
                while (go == null && pool.Count > 0)
                {
                    go = pool.Pop();
                }
            }
            if (go == null)
            {
                go = create();
                pooled[go] = poolName;
            }
            if (autoActive)
            {
                go.SetActive(true);
            }
            return go;
        }

        /// <summary>
        /// 回收: an object from a pool goes back to it inactive; any other is destroyed.
        /// </summary>
        public void ReturnObjectToPool(GameObject go)
        {
            string poolName;
            if (!pooled.TryGetValue(go, out poolName))
            {
                GameObject.Destroy(go);
                return;
            }
            go.SetActive(false);
            Stack<GameObject> pool;
            if (!pools.TryGetValue(poolName, out pool))
            {
                pool = new Stack<GameObject>();
                pools.Add(poolName, pool);
            }
            // Returning the same object twice leaves it in the stack once.
            if (!pool.Contains(go))
            {
                pool.Push(go);
            }
        }
    }
}
