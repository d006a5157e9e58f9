/*
 * Keeps a single AddTime object built from a prefab. Whenever it is hidden and more than five
 * seconds have passed since it was last placed, it reappears at this object's y and z on a random
 * lane x taken from RoadSetting.
 */
using UnityEngine;

public class SpawnTime : MonoBehaviour
{
    float timer;
    [SerializeField]
    private GameObject addTime;

    [HideInInspector]
    public GameObject go;

    float[] roadWay;

    private Vector3 pos;

    private float restartime = 5f; 

    private void Awake()
    {

    }

    void Start()
    {
        go = Instantiate(addTime);
        go.SetActive(false);
        // This needs RoadSetting's Awake to have run, and roadWay needs at least four entries,
        // because Range(0,4) picks index 0 to 3.
        roadWay = RoadSetting.Instance.roadWay;
    }

    void Update()
    {
        timer += Time.deltaTime;

        if (timer > restartime && !go.activeSelf)
        {
            pos.x = roadWay[UnityEngine.Random.Range(0,4)];
            pos.y = transform.position.y;
            pos.z = transform.position.z;

            go.SetActive(true);
            go.transform.position = pos;
            timer = 0;

        }
    }


}
