/*
 * Counts down the race timer each frame while a timed race is running, pushes the rounded-up
 * seconds to the HUD, and ends the race as a loss by timeout at zero.
 */
using UnityEngine;

/// <summary>
/// 比赛倒计时，暂停时被禁用
/// </summary>
public class CountDown : MonoBehaviour
{
    public bool timed;
    public float time;

    bool ten;

    void Update()
    {
        if (!timed || !GameMgr.Instance.start || GameMgr.Instance.over)
            return;
        time -= Time.deltaTime;
        GameInfoViewPresenter.Instance.UpdateTime(Mathf.Max(0, Mathf.CeilToInt(time)));
        // BreforTen fires only when the value crosses 10 seconds in either direction, for example
        // after a pickup adds time.
        if (time < 10 != ten)
        {
            ten = time < 10;
            GameInfoViewPresenter.Instance.BreforTen(ten);
        }
        if (time <= 0)
        {
            // GameOver ignores repeat calls, so later frames at or below zero do nothing more.
            GameMgr.Instance.GameOver(false, true);
        }
    }
}
