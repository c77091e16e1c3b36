/*
 * Opens a popup from a prefab under the root canvas and closes it with a shrink and fade.
 * Subclasses supply the transforms, each with a CanvasGroup. Awake resets them to full size,
 * opacity and input, and Close animates them out before handing the object to Release.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using ZALMENEX;

public class PopupPanel : MonoBehaviour
{

	public event Action onClose;

	/// <summary>
	/// Instantiates the popup's view under the UI root and returns its panel.
	/// </summary>
	public static T Create<T>(GameObject prefab) where T : PopupPanel
	{
		GameObject go = Instantiate(prefab, YHUtils.RootCanvas.transform);
		return go.GetComponent<T>();
	}

	protected virtual void Awake()
	{
		foreach (Transform popupTransform in popupTransforms)
		{
			popupTransform.localScale = Vector3.one;
			var canvasGroup = popupTransform.GetComponent<CanvasGroup>();
			canvasGroup.alpha = 1;
			canvasGroup.interactable = true;
			canvasGroup.blocksRaycasts = true;
		}
	}

	public void Close()
	{

		foreach (Transform popupTransform in popupTransforms)
		{
			var canvasGroup = popupTransform.GetComponent<CanvasGroup>();
			canvasGroup.interactable = false;
			canvasGroup.blocksRaycasts = false;
			popupTransform.DOScale(0.15f, 0.15f).SetEase(Ease.InQuint);
			// The 0.3s fade outlasts the 0.15s shrink, so Release runs only once both have
			// finished.
			canvasGroup.DOFade(0, 0.3f).OnComplete(() => gameObject.Release());
		}

		if (onClose != null)
		{
			onClose();
		}
	}

	protected virtual Transform[] popupTransforms
	{
		get
		{
			return null;
		}
	}
}
