/*
 * Spwan adds Time.deltaTime on each call, so it runs once per frame. When the total passes
 * restime, it places a random pooled prop at this transform and picks a new delay.
 */
using UnityEngine;

public class SpawnProp : MonoBehaviour {
    float restime;

    float time;

    string[] prefabName = new string[3] { "Prop0", "Prop1", "Prop2" };

    void Awake()
    {
        // The first spawn waits 5 to 10 s; later ones wait 0.3 to 10 s.
        restime = UnityEngine.Random.Range(5f,10f);
    }

    public void Spwan() {
        time += Time.deltaTime;
        if (time > restime) {
            GameObject go = PoolManager.Instance.GetObject(prefabName[UnityEngine.Random.Range(0, prefabName.Length)]);
            go.transform.position = transform.position;
            go.transform.rotation = transform.rotation;

            restime = UnityEngine.Random.Range(0.3f,10f);
            time = 0f;
        }
    }
}
