/*
 * Asks RoadSetting for the next road when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class TriggerNextRoad : MonoBehaviour {
    void OnTriggerEnter(Collider col) 
    {
        if(col.tag == "Player")
        {
            RoadSetting.Instance.SetNextRoad();
        }
    }
}
