/*
 * Spawns pooled AI cars at this object's position and rotation after random waits. It pauses while
 * any AI collider is inside its trigger and resumes once all of them have left.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SpawnCar : MonoBehaviour {
    private float timer;
    private float restime;

    public Way way;

    List<GameObject> aiList = new List<GameObject>();

    bool can = true;


    private void Awake()
    {
        restime = UnityEngine.Random.Range(2f,3f);
    }

    /// <summary>
    /// Time.deltaTime is added per call, so Spawn expects one call per frame. Once the wait passes,
    /// the timer resets and a new 2 to 5 second wait is drawn even when no car is spawned because
    /// the active count has reached GameMgr's aiNum.
    /// </summary>
    public void Spawn() {
        timer += Time.deltaTime;
        if (timer > restime && can) {
            if (PoolW.Instance.caraiActive.Count < GameMgr.Instance.aiNum)
            {
                CarAI caraI=PoolW.Instance.GetAICar();
                caraI.transform.position = transform.position;
                caraI.transform.rotation = transform.rotation;
                caraI.way = way;
                caraI.BeforeGetObject();
            }
            timer = 0;
            restime = UnityEngine.Random.Range(2f,5f);
        }
    }

    void OnTriggerEnter(Collider col) {
        if (col.tag == "AI") {
            can = false;
            aiList.Add(col.gameObject);
        }
    }

    /// <summary>
    /// Spawning resumes only after the last AI leaves, and the next wait is a shorter 1 to 2
    /// seconds.
    /// </summary>
    void OnTriggerExit(Collider col) {
        if (col.tag == "AI") {
            aiList.Remove(col.gameObject);
            if (aiList.Count == 0) {
                can = true;
                timer = 0;
                restime = UnityEngine.Random.Range(1f,2f);
            }
        }
    }

}
