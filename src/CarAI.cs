/*
 * Moves traffic cars each frame at a speed rerolled by lane direction.
 */
using UnityEngine;

/// <summary>
/// AI 车：比赛进行时沿自己的朝向行驶
/// </summary>
public class CarAI : MonoBehaviour
{
    public Way way;

    //km/h
    public float speed;

    /// <summary>
    /// 从池中取出后，按车道方向重置
    /// </summary>
    public void BeforeGetObject()
    {
        speed = way == Way.Forward ? Random.Range(40f, 70f) : Random.Range(50f, 90f);
    }

    void Update()
    {
        if (GameMgr.Instance.start && !GameMgr.Instance.over)
        {
            // Dividing km/h by 3.6 gives units per second, so 72 km/h moves 20 units a second.
            transform.Translate(Vector3.forward * speed / 3.6f * Time.deltaTime);
        }
    }
}
