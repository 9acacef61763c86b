// Replacement for the PoolingSystem object pool, not the pool itself: reuses an inactive copy of
// the pooled prefab of that name, else makes one, and shows it there.
using System.Collections.Generic;
using UnityEngine;

public class PoolingSystem : MonoBehaviour {

    public static PoolingSystem Instance;
    public GameObject[] prefabs;
    readonly List<GameObject> pool = new List<GameObject>();

    void Awake() {
        Instance = this;
    }

    public GameObject InstantiateAPS(string name, Vector3 position, Quaternion rotation) {
        GameObject copy = pool.Find(g => g && !g.activeSelf && g.name == name);
        if (copy == null) {
            copy = Instantiate(System.Array.Find(prefabs, p => p.name == name), position, rotation);
            copy.name = name;
            pool.Add(copy);
        }
        copy.transform.position = position;
        copy.SetActive(true);
        return copy;
    }
}
