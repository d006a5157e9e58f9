/*
 * Lets code attach pointer down, up and click callbacks to any UI GameObject without a custom
 * script. Each event calls its delegate with the owning GameObject, and unset delegates are
 * skipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 按下、抬起、点击的监听
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onDown;
    public VoidDelegate onUp;
    public VoidDelegate onClick;

    /// <summary>
    /// Reuses an existing listener on the object, so repeated Get calls share one component.
    /// Assigning a delegate with = replaces whatever an earlier caller set.
    /// </summary>
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject);
    }
}
