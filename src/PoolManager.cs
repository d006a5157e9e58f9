/*
 * Pools prefab instances under their Resources path. GetObject reuses the most recently hidden
 * instance for that key or loads and spawns a new one. HideObjet deactivates an object and files
 * it under its name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通用对象池（道具等），按预制体名取用
/// </summary>
public class PoolManager : SingleMono<PoolManager>
{
    Dictionary<string, List<GameObject>> hidden = new Dictionary<string, List<GameObject>>();

    public GameObject GetObject(string name)
    {
        List<GameObject> list;
        if (hidden.TryGetValue(name, out list) && list.Count > 0)
        {
            GameObject old = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
            old.SetActive(true);
            return old;
        }
        GameObject go = Instantiate(ResManager.Instance.LoadPrefab(name) as GameObject);
        // Renaming to the key lets HideObjet file the object back under the same list.
        go.name = name;
        return go;
    }

    public void HideObjet(GameObject go)
    {
        // Already inactive objects are skipped, so hiding twice never adds duplicates.
        if (!go.activeSelf)
            return;
        go.SetActive(false);
        if (!hidden.ContainsKey(go.name))
            hidden[go.name] = new List<GameObject>();
        hidden[go.name].Add(go);
    }
}
