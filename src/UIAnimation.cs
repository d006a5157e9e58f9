/*
 * Runs small coroutine tweens for UI position, scale, font size and counting numbers. It also
 * plays a pop-in tip that hides itself later, with only one tip running at a time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 简单的 UI 补间动画
/// </summary>
public class UIAnimation : SingleMono<UIAnimation>
{
    Coroutine tip;

    public void TransfromPosition(RectTransform rect, Vector3 from, Vector3 to, float duration, float delay)
    {
        // Tweens are not tracked, so two on the same target run side by side.
        StartCoroutine(Tween(duration, delay, t => rect.position = Vector3.Lerp(from, to, t)));
    }

    public void TransfromScale(RectTransform rect, Vector3 from, Vector3 to, float duration, float delay)
    {
        StartCoroutine(Tween(duration, delay, t => rect.localScale = Vector3.Lerp(from, to, t)));
    }

    public void TransFontSize(Text text, int from, int to, float duration, float delay)
    {
        StartCoroutine(Tween(duration, delay, t => text.fontSize = (int)Mathf.Lerp(from, to, t)));
    }

    public void TransFontNum(Text text, int from, int to, float duration, float delay)
    {
        // Shows whole numbers while counting; for example 0 to 1000 ends exactly on 1000.
        StartCoroutine(Tween(duration, delay, t => text.text = ((int)Mathf.Lerp(from, to, t)).ToString()));
    }

    /// <summary>
    /// 提示弹出，稍后隐藏
    /// </summary>
    public void TipViewAni(RectTransform ui)
    {
        // Stopping the previous tip keeps an earlier hide from closing the new one.
        if (tip != null)
            StopCoroutine(tip);
        tip = StartCoroutine(Tip(ui));
    }

    IEnumerator Tip(RectTransform ui)
    {
        // The tip grows from zero scale, stays 1.5 seconds, then deactivates; the caller must
        // activate it first.
        yield return Tween(0.2f, 0, t => ui.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, t));
        yield return new WaitForSeconds(1.5f);
        ui.gameObject.SetActive(false);
    }

    IEnumerator Tween(float duration, float delay, System.Action<float> set)
    {
        if (delay > 0)
            yield return new WaitForSeconds(delay);
        float timer = 0;
        set(0);
        while (timer < duration)
        {
            yield return null;
            // Clamping makes the final call land exactly on 1 even when the last frame overshoots
            // duration.
            timer += Time.deltaTime;
            set(Mathf.Clamp01(timer / duration));
        }
    }
}
