/*
 * Recycles a ring of road pieces. Each SetNextRoad call moves the current piece by distance along
 * z, forward or, when b is set, backward, and then steps to the next index, wrapping to 0. Awake
 * stores the instance statically so other code, such as SpawnTime reading roadWay, can reach it.
 */
using UnityEngine;

public class RoadSetting : MonoBehaviour {

    public static RoadSetting Instance;

    public GameObject[] roads;
    public float[] roadWay;

    private int currentRoad;

    private float temp;

    public float distance;

    private GameObject map1;
    private GameObject map2;

    private Vector3 v;

    public bool b;  // true 倒序

    private void Awake()
    {
        Instance = this;
        v = Vector3.zero;
    }

    public void SetNextRoad()
    {
        // With more than four pieces, every piece is shown except the one being moved and the one
        // moved before it; at index 0, the previous piece is the last one.
        if (roads.Length > 4)
        {
            for (int i = 0; i < roads.Length; i++)
            {
                roads[i].gameObject.SetActive(true);
            }

            roads[currentRoad].gameObject.SetActive(false);

            if (currentRoad - 1 < 0)
            {
                roads[roads.Length - 1].gameObject.SetActive(false);
            }
            else
            {
                roads[currentRoad - 1].gameObject.SetActive(false);
            }
        }

        if (b)
        {
            // Only z is set, and v keeps x and y at zero, so the moved piece's local x and y reset
            // to 0. For example, z 100 with distance 300 becomes 400, or -200 when b is set.
            v.z = (roads[currentRoad].transform.localPosition.z - distance);
        }
        else
        {
            v.z = (roads[currentRoad].transform.localPosition.z + distance);
        }
        
        roads[currentRoad].transform.localPosition = v;

        currentRoad++;

        if (currentRoad > roads.Length-1)
        {
            currentRoad = 0;
        }
    }
}
