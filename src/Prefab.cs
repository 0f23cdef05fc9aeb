/*
 * Caches Resources prefab loads by path; a missing prefab is stored as null and never reloaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class Prefab : Singleton<Prefab>
{
    private Dictionary<string, GameObject> prefabs = new Dictionary<string,GameObject>();

    public GameObject get(string path) {
        if (!prefabs.ContainsKey(path)) {
            prefabs[path] = Resources.Load<GameObject>(path);
        }
        return prefabs[path];
    }
}
