/*
 * Turns pointer down and up on a UI object into callbacks, and treats every frame between them as
 * a long press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIEventListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public delegate void VoidDelegate(GameObject go, PointerEventData eventData = null);

    public VoidDelegate onPointerDown;
    public VoidDelegate onPointerUp;
    public VoidDelegate onLongPress;

    private bool _isPointerDown;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onPointerDown != null)
        {
            onPointerDown(gameObject, eventData);
        }
        _isPointerDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp != null)
        {
            onPointerUp(gameObject, eventData);
        }
        _isPointerDown = false;
    }

    public void OnLongPress()
    {
        if (onLongPress != null)
        {
            onLongPress(gameObject);
        }
    }

    /// <summary>
    /// There is no hold threshold: onLongPress fires on each Update while the pointer is down,
    /// without event data.
    /// </summary>
    void Update()
    {
        if (_isPointerDown)
        {
            OnLongPress();
        }
    }

    /// <summary>
    /// Reuses the object's existing listener or adds one, so repeated Get calls share one set of
    /// delegates.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    public void OnDestroy()
    {
        ClearDelegates();
    }

    /// <summary>
    /// Nulls all three delegates so the listener no longer references their targets.
    /// </summary>
    public void ClearDelegates()
    {
        onPointerDown = null;
        onPointerUp = null;
        onLongPress = null;
    }
}
