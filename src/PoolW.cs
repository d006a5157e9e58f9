/*
 * Pools AI traffic cars. Each request reuses a random hidden car or spawns a random prefab, and
 * caraiActive tracks every car in use.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AI 车的对象池
/// </summary>
public class PoolW : SingleMono<PoolW>
{
    public CarAI[] prefabs;

    public List<GameObject> caraiActive = new List<GameObject>();

    List<CarAI> hidden = new List<CarAI>();

    public CarAI GetAICar()
    {
        CarAI car;
        if (hidden.Count > 0)
        {
            // A random pick keeps reused traffic varied.
            int i = Random.Range(0, hidden.Count);
            car = hidden[i];
            hidden.RemoveAt(i);
            car.gameObject.SetActive(true);
        }
        else
        {
            car = Instantiate(prefabs[Random.Range(0, prefabs.Length)]);
        }
        caraiActive.Add(car.gameObject);
        return car;
    }

    public void HideAICar(GameObject go)
    {
        // Objects not currently active in the pool are ignored, so a second hide call does
        // nothing.
        if (!caraiActive.Remove(go))
            return;
        go.SetActive(false);
        hidden.Add(go.GetComponent<CarAI>());
    }
}
