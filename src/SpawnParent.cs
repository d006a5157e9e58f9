/*
 * Collects the SpawnCar and SpawnProp components under this object once and forwards each SpawnCar
 * or SpawnProp call to every one of them.
 */
using UnityEngine;

public class SpawnParent : MonoBehaviour {
    [HideInInspector]
    public GameObject play;
    SpawnCar[] spawnCars;
    SpawnProp[] spawnProp;
	void Awake () {
        // Only active objects are found here, including this one; components added or activated
        // after Awake are missed.
        spawnCars = transform.GetComponentsInChildren<SpawnCar>();
        spawnProp = transform.GetComponentsInChildren<SpawnProp>();
	}

    public void SpawnCar() {
        for (int i = 0; i < spawnCars.Length; i++) {
            spawnCars[i].Spawn();
        }
    }

    public void SpawnProp() {
        for (int i = 0; i < spawnProp.Length; i++) {
            spawnProp[i].Spwan();
        }
    }

}
