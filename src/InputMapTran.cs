/*
 * Pans this object by pointer drag and lets it glide to a stop, keeping its local position inside
 * a rectangle. OnPointerDown records where the press started, OnDrag turns each pointer movement
 * into a direction, and Update moves along that direction, shrinks it and clamps x and y between
 * the bound fields.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputMapTran : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IDragHandler
{
    public float speed;

    private Vector3 dir;

    private Vector2 lastPos;

    private bool up;

    public float imgX;
    public float imgx;
    public float imgY;
    public float imgy;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Easing toward zero every frame keeps the object moving after release, with the last drag
        // direction fading out gradually.
        dir = Vector3.Lerp(dir, Vector3.zero, Time.deltaTime);
        transform.Translate(dir * Time.deltaTime*speed);

        Vector3 temp= transform.localPosition;

        // imgX and imgY are upper limits, imgx and imgy lower limits; if a lower limit exceeds its
        // upper one, the lower one wins because it is applied second.
        if (temp.x > imgX)
        {
            temp.x = imgX;
        }
        if (temp.x <imgx)
            {
            temp.x = imgx;
        }

        if (temp.y > imgY)
        {
            temp.y = imgY;
        }
        if (temp.y < imgy)
        {
            temp.y = imgy;
        }

        transform.localPosition = temp;
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        lastPos = eventData.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The direction is the pixel distance moved since the previous drag event, so faster drags
        // move farther; updating lastPos makes the next delta start here.
        dir = (eventData.position - lastPos);
        lastPos = eventData.position;
    }
}
