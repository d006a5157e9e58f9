/*
 * Turns horizontal drag on the wheel into a steer value from -1 to 1 and rotates the wheel to
 * match; releasing returns both to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 屏幕方向盘：拖动转向，松开回正
/// </summary>
public class SteeringWheel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    //拖动多少像素打满
    public float maxDrag = 100;

    Vector2 downPos;
    float value;

    public float GetClampedValue()
    {
        return value;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        downPos = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Example: maxDrag 100 and a 50 px drag to the right give 0.5, drawn as a -45° rotation.
        value = Mathf.Clamp((eventData.position.x - downPos.x) / maxDrag, -1, 1);
        transform.localEulerAngles = new Vector3(0, 0, -value * 90);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        value = 0;
        transform.localEulerAngles = Vector3.zero;
    }
}
