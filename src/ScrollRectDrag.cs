/*
 * Lets a list item take taps while passing its pointer and drag events on to a ScrollRect found by
 * name, so dragging over the item still scrolls the list. Each handler looks the ScrollRect up on
 * first use, forwards the event to it, then raises its own matching event. A pointer release that
 * is not part of a drag starts a tap: a vibration, an optional sound, and a click raised after a
 * delay, during which further releases are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using ZALMENEX;

public class ScrollRectDrag : MonoBehaviour , IEventSystemHandler , IPointerDownHandler , IDragHandler , IPointerUpHandler , IBeginDragHandler , IEndDragHandler
{
	public event Action onClick;
	public event Action<PointerEventData> onPointerDown;
	public event Action<PointerEventData> onBeginDrag;
	public event Action<PointerEventData> onDrag;
	public event Action<PointerEventData> onEndDrag;

	/// <summary>
	/// Set from a tap until its delayed callback runs; OnPointerUp ignores taps while it is true.
	/// </summary>
	private bool mTouched;
	public CanvasGroup canvasGroup;
	public string SoundKey;
	/// <summary>
	/// Filled by whichever handler runs first and then shared by all of them.
	/// </summary>
	private ScrollRect mMainScrollRect;

	protected virtual void Start()
	{
		canvasGroup = GetComponent<CanvasGroup>();
	}

	private void Touch()
	{
		DeviceUtility.Vibrate();

		if(!string.IsNullOrEmpty(SoundKey))
		{
			AudioDriver.Instance.PlayEffect(SoundKey);
		}

		mTouched = true;
		Untouch();
	}

	private void Untouch()
	{
		// Clearing the flag and raising onClick both happen in the callback given to
		// AppTools.Invoke with 1f, so the click follows the tap by that delay rather than firing
		// at once.
		AppTools.Invoke(this, 1f, delegate()
		{
			mTouched = false;

			if(this.onClick != null)
			{
				this.onClick();
			}
		});
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if(mMainScrollRect == null)
		{
			mMainScrollRect = GameObject.Find(ScrollRectDragConfig.CONTAINER_NAME).GetComponent<ScrollRect>();
		}

		if(mMainScrollRect != null)
		{
			// Pointing pointerDrag at the list makes the list, not this item, the object the event
			// system treats as being dragged.
			eventData.pointerDrag = this.mMainScrollRect.gameObject;
			this.mMainScrollRect.OnBeginDrag(eventData);
		}

		if(this.onBeginDrag != null)
		{
			this.onBeginDrag(eventData);
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		if(mMainScrollRect == null)
		{
			mMainScrollRect = GameObject.Find(ScrollRectDragConfig.CONTAINER_NAME).GetComponent<ScrollRect>();
		}

		if(mMainScrollRect != null)
		{
			ExecuteEvents.ExecuteHierarchy(mMainScrollRect.gameObject , eventData , ExecuteEvents.dragHandler);
		}

		if(this.onDrag != null)
		{
			this.onDrag(eventData);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if(mMainScrollRect == null)
		{
			mMainScrollRect = GameObject.Find(ScrollRectDragConfig.CONTAINER_NAME).GetComponent<ScrollRect>();
		}

		if(mMainScrollRect != null)
		{
			ExecuteEvents.ExecuteHierarchy(mMainScrollRect.gameObject , eventData , ExecuteEvents.endDragHandler);
		}

		if(this.onEndDrag != null)
		{
			this.onEndDrag(eventData);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if(mMainScrollRect == null)
		{
			mMainScrollRect = GameObject.Find(ScrollRectDragConfig.CONTAINER_NAME).GetComponent<ScrollRect>();
		}

		if(mMainScrollRect != null)
		{
			ExecuteEvents.ExecuteHierarchy(mMainScrollRect.gameObject , eventData , ExecuteEvents.pointerDownHandler);
		}

		if(this.onPointerDown != null)
		{
			this.onPointerDown(eventData);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if(mMainScrollRect == null)
		{
			mMainScrollRect = GameObject.Find(ScrollRectDragConfig.CONTAINER_NAME).GetComponent<ScrollRect>();
		}

		if(mMainScrollRect != null)
		{
			ExecuteEvents.ExecuteHierarchy(mMainScrollRect.gameObject , eventData , ExecuteEvents.pointerUpHandler);
		}

		// A release within the one-second window after a tap, or at the end of a drag, still reaches
		// the list, but gives no vibration, sound or click.
		if(mTouched || eventData.dragging)
		{
			return;
		}

		Touch();
	}
}
