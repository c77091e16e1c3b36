using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Implementing the drag interfaces makes this object take drag events, so parent drag handlers do
/// not get them.
/// </summary>
public class CustomButton : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
{
    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void Update()
    {
    }

    private void Touch()
    {
    }

    private void Untouch()
    {
    }

    private bool IsInButton(PointerEventData eventData)
    {
        var isInButton = false;
        return isInButton;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Unity sends pointer-up to the object that got pointer-down, even when the pointer has moved
    /// off it.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public void SetAdsTag(GameManager.eAdsTag adsTag)
    {
    }

    /// <summary>
    /// Null until something subscribes.
    /// </summary>
    public System.Action onClick;

    public bool NeedClickUpSound;

    private float mDelayTrackAd;

    private bool mHasTrackAd;

    private CanvasGroup mCanvasGroup;

    private bool mTouched;

    public GameManager.eAdsTag adTrack;
}
