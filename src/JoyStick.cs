/*
 * Turns pointer events into joystick events. A press at (100, 100) followed by a drag to (130,
 * 140) gives the direction (30, 40). Update resends that same unscaled vector every frame until
 * release, even when the finger stops moving.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// PnlFight's joystick: the direction is the drag from the press point, sent every frame while held.
/// </summary>
public class JoyStick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public event Action<Vector2> OnJoyStickTouchBegin;
    public event Action<Vector2> OnJoyStickTouchMove;
    public event Action OnJoyStickTouchEnd;

    private bool _isTouched;
    private Vector2 _pressPosition;
    private Vector2 _direction;

    public void OnPointerDown(PointerEventData eventData)
    {
        _isTouched = true;
        _pressPosition = eventData.position;
        // A new press resets the direction to zero, so Begin and the first Move frames report no
        // movement until a drag arrives.
        _direction = Vector2.zero;
        if (OnJoyStickTouchBegin != null)
        {
            OnJoyStickTouchBegin(_direction);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        _direction = eventData.position - _pressPosition;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _isTouched = false;
        if (OnJoyStickTouchEnd != null)
        {
            OnJoyStickTouchEnd();
        }
    }

    void Update()
    {
        if (_isTouched && OnJoyStickTouchMove != null)
        {
            OnJoyStickTouchMove(_direction);
        }
    }
}
