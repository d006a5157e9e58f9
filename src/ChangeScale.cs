/*
 * Pulses the object's uniform scale while it is enabled, and restores normal size on disable.
 */
using UnityEngine;

/// <summary>
/// 启用时缩放跳动
/// </summary>
public class ChangeScale : MonoBehaviour
{
    public float speed = 6;
    public float range = 0.2f;

    float timer;

    void Update()
    {
        timer += Time.deltaTime;
        // The scale swings between 1 and 1 + range, repeating every π / speed seconds.
        transform.localScale = Vector3.one * (1 + Mathf.Abs(Mathf.Sin(timer * speed)) * range);
    }

    void OnDisable()
    {
        timer = 0;
        transform.localScale = Vector3.one;
    }
}
