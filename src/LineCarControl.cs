/*
 * Moves the player's car straight along +z using steer, throttle and brake inputs plus stats from
 * the current Car. It also ends the race on contact with AI traffic and collects time pickups.
 * Speed is stored in km/h and converted to metres each frame.
 */
using UnityEngine;

/// <summary>
/// 玩家的车：按输入加速、刹车、转向，沿道路前进
/// </summary>
public class LineCarControl : MonoBehaviour
{
    public bool isMoto;
    [HideInInspector]
    public bool wheelControl;

    public GameObject carLight;
    public GameObject rearLight;
    public GameObject flame;
    public ParticleSystem.MinMaxCurve mc;
    public LineCarAudio lineCarAudio;
    //镜头的几个位置
    public Transform[] cameraParents;

    //满舵时每秒横移的米数
    public float steerSpeed = 8;

    //km/h
    [HideInInspector]
    public float speed;
    //剩余氮气
    [HideInInspector]
    public float full;

    /// <summary>
    /// The branches are exclusive, in priority order: nitro, then brake, then throttle or
    /// overspeed, then coasting.
    /// </summary>
    public void Move(float steer, float motor, float brake)
    {
        if (!GameMgr.Instance.start)
            return;
        Car car = CarManager.Instance.currentCar;
        float dt = Time.deltaTime;
        if (GameMgr.Instance.useFull && full > 0)
        {
            // full counts down in seconds of nitro use; the flame turns off once it reaches 0.
            full = Mathf.Max(0, full - dt);
            flame.SetActive(full > 0);
            // Nitro pushes toward 130% of MaxSpeed at double the normal acceleration rate.
            speed = Mathf.MoveTowards(speed, car.MaxSpeed * 1.3f, car.Acc * 8 * dt);
        }
        else if (brake > 0)
            speed = Mathf.MoveTowards(speed, 0, car.Brake * 3 * dt);
        else if (motor > 0 || speed > car.MaxSpeed)
            speed = Mathf.MoveTowards(speed, car.MaxSpeed, car.Acc * 4 * dt);
        else
            speed = Mathf.MoveTowards(speed, 0, 5 * dt);

        float[] lanes = RoadSetting.Instance.roadWay;
        Vector3 pos = transform.position;
        // Sideways movement is clamped to the x range from the first to the last lane value in
        // RoadSetting.
        pos.x = Mathf.Clamp(pos.x + steer * steerSpeed * dt, lanes[0], lanes[lanes.Length - 1]);
        pos.z += speed / 3.6f * dt;
        transform.position = pos;
    }

    /// <summary>
    /// Ignored after the race ends, so further hits cannot retrigger anything.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (GameMgr.Instance.over)
            return;
        if (col.tag == "AI")
        {
            GameMgr.Instance.GameOver(false, false);
        }
        // Each pickup adds 10 seconds to the countdown and is hidden so it counts once.
        if (col.tag == "AddTime")
        {
            GamePlay.Instance.countDown.time += 10;
            col.gameObject.SetActive(false);
        }
    }
}
