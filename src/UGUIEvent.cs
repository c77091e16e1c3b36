/*
 * Turns uGUI pointer and drag callbacks on this object into C# events. It adds a click event and a
 * pointer-down event that also passes this component. mIsMoved is cleared on pointer down and set
 * by any drag callback, so onClick fires on pointer up only when no drag happened in between. An
 * event with no subscribers is skipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class UGUIEvent : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler {
    public event Action<PointerEventData> onBeginDrag;

    public event Action<PointerEventData> onDrag;

    public event Action<PointerEventData> onEndDrag;

    public event Action<PointerEventData> onClick;

    public event Action<PointerEventData> onPointerDown;

    public event Action<PointerEventData> onPointerUp;

    /// <summary>
    /// Passing the component lets one handler tell which UGUIEvent raised it.
    /// </summary>
    public event Action<PointerEventData, UGUIEvent> onPointerDownWithSender;

    /// <summary>
    /// Set by OnBeginDrag and OnDrag and read by OnPointerUp.
    /// </summary>
    private bool mIsMoved;

    public void OnBeginDrag(PointerEventData eventData) {
        mIsMoved = true;
        if (onBeginDrag != null) {
            onBeginDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData) {
        mIsMoved = true;
        if (onDrag != null) {
            onDrag(eventData);
        }
    }

    /// <summary>
    /// mIsMoved is not cleared here; only OnPointerDown resets it.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData) {
        if (onEndDrag != null) {
            onEndDrag(eventData);
        }
    }

    public void OnPointerDown(PointerEventData eventData) {
        mIsMoved = false;
        if (onPointerDown != null) {
            onPointerDown(eventData);
        }
        if (onPointerDownWithSender != null) {
            onPointerDownWithSender(eventData, this);
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (onPointerUp != null) {
            onPointerUp(eventData);
        }
        // A pointer up with no drag since the pointer down is a tap.
        if (!mIsMoved && onClick != null) {
            onClick(eventData);
        }
    }
}
