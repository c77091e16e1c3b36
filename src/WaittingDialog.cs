using UnityEngine;
using UnityEngine.UI;
using ALVOFEN;
using DG.Tweening;
/// <summary>
/// 加载界面
/// </summary>
public class WaittingDialog : MonoBehaviour
{
    private CanvasGroup mCanvasGroup;

    public static void Show()
	{
		// One dialog at a time; it lives across scene loads until hidden.
		if (instance == null)
		{
			GameObject go = Instantiate(Resources.Load<GameObject>("UIPrefabs/WaittingDialog"));
			DontDestroyOnLoad(go);
		}
		instance.FadeIn();
	}

    public static void Hide()
	{
		if (instance != null)
		{
			instance.FadeOut();
		}
	}

    private void Awake()
	{
		instance = this;
		mCanvasGroup = GetComponent<CanvasGroup>();
		mCanvasGroup.alpha = 0f;
	}

    /// <summary>
    /// Not a Unity message; Unity calls OnDestroy, so this runs only if called.
    /// </summary>
    private void Destroy()
	{
		instance = null;
		GameObject.Destroy(gameObject);
	}

    private void FadeIn()
	{
		// Input under the dialog is blocked while it shows.
		mCanvasGroup.DOKill();
		mCanvasGroup.blocksRaycasts = true;
		mCanvasGroup.DOFade(1f, 0.3f);
	}

    private void FadeOut()
	{
		mCanvasGroup.DOKill();
		mCanvasGroup.blocksRaycasts = false;
		mCanvasGroup.DOFade(0f, 0.3f).OnComplete(Destroy);
	}

    private static WaittingDialog instance;
}
