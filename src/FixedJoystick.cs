/*
 * Turns a drag into an input vector measured from the joystick's screen position, which is found
 * once at start; release zeroes the input and recenters the handle.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick
{
    Canvas canvas;
    Vector2 joystickPosition = Vector2.zero;
    Camera cam = new Camera();

    void Awake()
    {
        canvas = GetComponentInParent<Canvas>();
    }

    void Start()
    {
        joystickPosition = RectTransformUtility.WorldToScreenPoint(cam, background.position);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        Vector2 direction = (eventData.position - joystickPosition) / canvas.scaleFactor;
        // The radius is half the background width: with a width of 200, a 50 px drag gives length
        // 0.5, and drags past 100 px are clipped to length 1.
        inputVector = (direction.magnitude > background.sizeDelta.x / 2f) ? direction.normalized : direction / (background.sizeDelta.x / 2f);
        ClampJoystick();
        handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        inputVector = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }
}
