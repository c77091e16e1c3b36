/*
 * A UI button that dims to 0.7 alpha when pressed and raises onClick only when the pointer is
 * released inside its rectangle after a press on it. Drag events are handed up to the parent
 * hierarchy, so a draggable parent still receives them. When an ad tag is set, it reports a show
 * event after one second of unscaled time while enabled, and a click event on each release inside
 * the button. Enabling, disabling and SetAdsTag reset this press and tracking state.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class CustomButton : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
{
    private void Awake()
    {
        mCanvasGroup = GetComponent<CanvasGroup>();
        // Touch and Untouch set the alpha on this group, so a group is added when the object has
        // none.
        if (mCanvasGroup == null)
        {
            mCanvasGroup = gameObject.AddComponent<CanvasGroup>();
        }
    }

    private void OnEnable()
    {
        Untouch();
        // An ad button is tracked as shown once it has stayed on screen for a second.
        mDelayTrackAd = 1f;
        mHasTrackAd = false;
    }

    private void OnDisable()
    {
        Untouch();
        mHasTrackAd = false;
    }

    private void Update()
    {
        if (adTrack == GameManager.eAdsTag.none || mHasTrackAd)
        {
            return;
        }
        // Unscaled time keeps the one-second count running even while the time scale is zero.
        mDelayTrackAd -= Time.unscaledDeltaTime;
        if (mDelayTrackAd <= 0f)
        {
            mHasTrackAd = true;
            GameManager.TrackAd(GameManager.eTrackAdBehavior.gt_ad_button_show, adTrack);
        }
    }

    private void Touch()
    {
        mTouched = true;
        mCanvasGroup.alpha = 0.7f;
    }

    private void Untouch()
    {
        mTouched = false;
        mCanvasGroup.alpha = 1f;
    }

    private bool IsInButton(PointerEventData eventData)
    {
        return RectTransformUtility.RectangleContainsScreenPoint(transform as RectTransform, eventData.position, eventData.pressEventCamera);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (transform.parent != null)
        {
            // The search starts at the parent because this object implements the drag handlers
            // itself and would otherwise take the drag.
            ExecuteEvents.ExecuteHierarchy(transform.parent.gameObject, eventData, ExecuteEvents.beginDragHandler);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (transform.parent != null)
        {
            ExecuteEvents.ExecuteHierarchy(transform.parent.gameObject, eventData, ExecuteEvents.dragHandler);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (transform.parent != null)
        {
            ExecuteEvents.ExecuteHierarchy(transform.parent.gameObject, eventData, ExecuteEvents.endDragHandler);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Touch();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // A release with no press recorded since the last enable, disable or release does nothing.
        if (!mTouched)
        {
            return;
        }
        Untouch();
        // Releasing outside the rectangle cancels the click: the alpha is restored, but no sound,
        // tracking or onClick follows.
        if (!IsInButton(eventData))
        {
            return;
        }
        if (NeedClickUpSound)
        {
            SoundPlayer.ccInstance.ccUsePlay.Play();
        }
        if (adTrack != GameManager.eAdsTag.none)
        {
            GameManager.TrackAd(GameManager.eTrackAdBehavior.gt_ad_button_click, adTrack);
        }
        if (onClick != null)
        {
            onClick();
        }
    }

    public void SetAdsTag(GameManager.eAdsTag adsTag)
    {
        adTrack = adsTag;
        // A new tag restarts the one-second count, so it gets its own show event.
        mDelayTrackAd = 1f;
        mHasTrackAd = false;
    }

    public System.Action onClick;

    public bool NeedClickUpSound;

    private float mDelayTrackAd;

    private bool mHasTrackAd;

    private CanvasGroup mCanvasGroup;

    private bool mTouched;

    public GameManager.eAdsTag adTrack;
}
